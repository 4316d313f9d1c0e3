// The example plays the engine's part: it builds each scene's objects when the engine stand-in loads it, wired
// as the scene would wire them, and turns lines of standard input into clicks, keys, trigger contacts and
// frames. Sprites and clips are blank placeholders with a name.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program {

	/// <summary>
	/// Each input line ends with one frame of this many seconds, and "wait" turns its seconds into
	/// frames of this length.
	/// </summary>
	const float FrameTime = 0.02f;
	/// <summary>
	/// Vr comes from the command line and is handed to PauseScript and JumpScareTrigger in Build;
	/// Quit is set through Application.quitting and ends the input loop in Main.
	/// </summary>
	static bool Vr, Quit;

	static void Main(string[] args)
	{
		Begin(args.Contains("vr"));
		string line;
		// Reading stops at the end of input or once the game has quit, after the line that caused
		// the quit.
		while (!Quit && (line = System.Console.ReadLine()) != null)
			Run(line);
	}

	// A launch: time runs, and the first scene loads.
	public static void Begin(bool vr)
	{
		Vr = vr;
		Application.quitting += () => Quit = true;
		// This must be set before LoadScene, which calls Build to make the scene's objects.
		SceneManager.Build = Build;
		// Resets the static time scale, which a pause earlier in the same process could have left
		// at 0.
		Time.timeScale = 1;
		SceneManager.LoadScene("Title");
	}

	// One line of the player's input, then a frame.
	public static void Run(string line)
	{
		string[] w = line.Split(' ');
		switch (w[0])
		{
			case "click":
				// "click Name" calls the first public method called Name on any script of an
				// active object, with no arguments; the break stops at that first match, so one
				// script at most reacts, and an unknown name does nothing but still gets its
				// frame.
				foreach (MonoBehaviour script in MonoBehaviour.FindObjectsOfType<MonoBehaviour>())
					if (script.GetType().GetMethod(w[1]) is MethodInfo method)
					{
						method.Invoke(script, null);
						break;
					}
				break;
			case "press":
				// The press is seen in this same line's frame, because Engine.Frame starts by
				// moving pressed buttons into the down set.
				Input.Press(w[1]);
				break;
			case "release":
				Input.Release(w[1]);
				break;
			case "enter":
			case "exit":
				// "enter Ghost" sends OnTriggerEnter to Ghost with the Player's collider, its
				// CharacterController; "enter Ghost Humanoid" passes Humanoid's collider instead.
				// If the first object is missing, the null-conditional skips the whole call,
				// arguments included.
				GameObject.Find(w[1])?.SendMessage(w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", GameObject.Find(w.Length > 2 ? w[2] : "Player").GetComponent<Collider>());
				break;
			case "move":
				// Sets the position directly, with no movement or collision in between.
				GameObject.FindWithTag("Player").transform.position = new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));
				break;
			case "wait":
				// The loop runs one frame fewer than the rounded count, because Run ends with a
				// frame of its own: "wait 1" gives 50 frames, 49 here and 1 below.
				for (int frames = (int)System.Math.Round(float.Parse(w[1]) / FrameTime); frames > 1; frames--)
					Engine.Frame(FrameTime);
				break;
			case "where":
				Transform t = GameObject.Find(w[1]).transform;
				System.Console.WriteLine(t.name + " at " + t.position + " facing " + t.forward);
				break;
		}
		// Every line, known or not, ends with exactly one frame.
		Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Title gets only its loader; every other scene gets the click sound and localization; Scene0
	/// is the menu, and any other name builds the playable level.
	/// </summary>
	static void Build(string scene)
	{
		if (scene == "Title")
		{
			Add<AlreToTitleScene>("Title");
			return;
		}
		ButtonSoundScript sound = Add<ButtonSoundScript>("ButtonSound");
		sound.gameObject.AddComponent<AudioSource>();
		sound.ButtonSound = new AudioClip { name = "Click" };
		Add<LocalizationManager>("Localization");
		if (scene == "Scene0")
		{
			MenuScript menu = Add<MenuScript>("Menu");
			menu.Continue = new GameObject("Continue");
			menu.VRinfoPanel = new GameObject("VRinfoPanel");
			LanguageSelection language = Add<LanguageSelection>("Language");
			language.LanguagePanel = new GameObject("LanguagePanel");
			language.HorrorSurvivalText = Add<Text>("HorrorSurvivalText");
			language.NewGameText = Add<Text>("NewGameText");
			language.ContinueText = Add<Text>("ContinueText");
			language.ExitText = Add<Text>("ExitText");
			language.RemoveAdsText = Add<Text>("RemoveAdsText");
			language.RestorePurchaseText = Add<Text>("RestorePurchaseText");
			language.bl = Add<Button>("Flag");
			// Button.image looks up an Image on the same object, so the flag button needs one.
			language.bl.gameObject.AddComponent<Image>();
			// Eight placeholder flag sprites named by language code, in this order; the name is
			// what the Image stub prints when one is set.
			language.sl = "EN JP CN SP RU AR FR PO".Split(' ').Select(code => new Sprite { name = code }).ToArray();
			return;
		}
		// The tag lets "move" find the player, and the CharacterController is the Collider that
		// "enter" and "exit" pass by default.
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<CharacterController>();
		player.transform.position = new Vector3(0, 1, 0);

		PauseScript pause = Add<PauseScript>("Pause");
		pause.PausePanel = new GameObject("PausePanel");
		pause.DiePanel = new GameObject("DiePanel");
		pause.PlayerControls = new GameObject("PlayerControls");
		pause.DragCamera = Add<Image>("DragCamera");
		pause.RunNormal = Add<Image>("RunNormal");
		pause.RunVRleft = Add<Image>("RunVRleft");
		pause.RunVRright = Add<Image>("RunVRright");
		pause.Vr = Vr;
		LanguageTransform labels = pause.gameObject.AddComponent<LanguageTransform>();
		labels.ResumeText = Add<Text>("ResumeText");
		labels.MenuText = Add<Text>("MenuText");

		PlayerPositionSave save = Add<PlayerPositionSave>("Save");
		save.gameObject.AddComponent<AudioSource>();
		save.Player = player.transform;
		save.SaveSound = new AudioClip { name = "SaveSound" };
		Add<BendDownPlayer>("Crouch").Player = player;

		AIghost ghost = Add<AIghost>("Ghost", 20, 0, 0);
		ghost.gameObject.AddComponent<Animator>();
		ghost.gameObject.AddComponent<Collider>();
		// The ghost starts at (20, 0, 0) with three waypoints around it, in the order it is given
		// them.
		ghost.Waypoints = new[] { Add<Transform>("Waypoint0", 20, 0, 5), Add<Transform>("Waypoint1", 25, 0, 0), Add<Transform>("Waypoint2", 20, 0, -5) };
		ghost.Player = player;

		EvilCreeping creeping = Add<EvilCreeping>("Creeping", -20, 0, 0);
		creeping.EvilBody = Add<Transform>("EvilBody", -20, 0, 30).gameObject;
		creeping.Target = Add<Transform>("EvilTarget", -20, 0, 10);

		Evil_Humanoid humanoid = Add<Evil_Humanoid>("Humanoid", 0, 0, -20);
		humanoid.gameObject.AddComponent<Animator>();
		humanoid.gameObject.AddComponent<AudioSource>();
		humanoid.gameObject.AddComponent<Collider>();
		humanoid.evil = humanoid.GetComponent<Rigidbody>();
		humanoid.Shout = new AudioClip { name = "Shout" };

		JumpScareTrigger scare = Add<JumpScareTrigger>("JumpScare", 0, 0, 20);
		scare.gameObject.AddComponent<AudioSource>();
		scare.JumpScareUI = new GameObject("JumpScareUI");
		scare.VRjumpScareUI = new GameObject("VRjumpScareUI");
		scare.JumpScare = new AudioClip { name = "Scare" };
		scare.JumpVR = Vr;
	}

	// A new object holding the part, placed at x, y, z when they are given.
	static T Add<T>(string name, params float[] at) where T : Component
	{
		GameObject o = new GameObject(name);
		if (at.Length > 0)
			o.transform.position = new Vector3(at[0], at[1], at[2]);
		// GetComponent comes first so that Add<Transform> returns the transform every GameObject
		// already has instead of adding a second one.
		return o.GetComponent<T>() ?? o.AddComponent<T>();
	}
}
