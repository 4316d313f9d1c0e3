/*
 * Saves and restores the player's position in PlayerPrefs under x, y and z.
 */
using UnityEngine;

public class PlayerPositionSave : MonoBehaviour {

	public static PlayerPositionSave PlayerSave;

	public Transform Player;

	public AudioClip SaveSound;

	private float x;
	private float y;
	private float z;
	void Awake()
	{
		PlayerSave = this;
	}

	// Use this for initialization
	void Start () {
		// The starting position is kept as the fallback that Load passes to GetFloat.
		x = Player.transform.position.x;
		y = Player.transform.position.y;
		z = Player.transform.position.z;

		// Loads only when all three coordinates exist, so a partly cleared save leaves the player
		// where the scene placed them.
		if( PlayerPrefs.HasKey("x") && PlayerPrefs.HasKey("y") && PlayerPrefs.HasKey("z"))
		{
			Load();
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetButtonDown("Save"))
		{
			SaveButton();
		}


	}

	/// <summary>
	/// The Save button plays a sound, updates the cached position and writes the current position
	/// to PlayerPrefs.
	/// </summary>
	public void SaveButton()
	{
		GetComponent<AudioSource>().PlayOneShot(SaveSound);
		x = Player.transform.position.x;
		y = Player.transform.position.y;
		z = Player.transform.position.z;

		Save();
	}

	public void Save()
	{
		PlayerPrefs.SetFloat("x", Player.transform.position.x);
		PlayerPrefs.SetFloat("y", Player.transform.position.y);
		PlayerPrefs.SetFloat("z", Player.transform.position.z);
	}
	void Load()
	{
		Player.transform.position = new Vector3(PlayerPrefs.GetFloat("x",x),PlayerPrefs.GetFloat("y",y),PlayerPrefs.GetFloat("z",z));

	}
}
