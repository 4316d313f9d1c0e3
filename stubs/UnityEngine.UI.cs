// Stand-in for Unity's UI: labels, images and buttons print what the screen would show.
using System;

namespace UnityEngine.UI;

public class Text : Component {

	string shown;

	// Prints only when the label changes, since scripts set it every frame.
	public string text { get => shown; set { if (value != shown) Console.WriteLine(name + " text: " + value); shown = value; } }
}

public class Image : Component {

	bool on = true;
	Sprite picture;

	public bool enabled { get => on; set { on = value; Console.WriteLine(name + " image " + (value ? "shown" : "hidden")); } }

	public Sprite sprite { get => picture; set { picture = value; Console.WriteLine(name + " sprite " + value.name); } }
}

public class Button : Component {

	public Image image => GetComponent<Image>();
}
