// Stand-in for Unity's UI: labels, images and buttons print what the screen would show.
using System;

namespace UnityEngine.UI;

public class Text : Component {

	string shown;

	// Prints only when the label changes, since scripts set it every frame.
	public string text { set { if (value != shown) Console.WriteLine(name + " text: " + value); shown = value; } }
}

public class Image : Component {

	public bool enabled { set => Console.WriteLine(name + " image " + (value ? "shown" : "hidden")); }

	public Sprite sprite { set => Console.WriteLine(name + " sprite " + value.name); }
}

public class Button : Component {

	public Image image => GetComponent<Image>();
}
