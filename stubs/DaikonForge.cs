// Stand-in for the Daikon Forge GUI library: controls that show, hide and hold their text, colours and sprite.
// Click is the scene's binding of a button to its handler; the host runs it when a visible control is clicked.
using System;
using UnityEngine;

public class dfControl : MonoBehaviour
{
	public dfControl parent;
	public Action Click;
	bool hidden;

	public void Show() { hidden = false; }
	public void Hide() { hidden = true; }

	/// <summary>Hidden with a hidden parent control.</summary>
	public bool IsVisible { get { return !hidden && (parent == null || parent.IsVisible); } }
}

public class dfLabel : dfControl
{
	public string Text = "";
	public Color32 Color = new Color32(255, 255, 255, 255);
}

public class dfButton : dfControl
{
	public Color32 NormalBackgroundColor = new Color32(255, 255, 255, 255), FocusBackgroundColor = new Color32(255, 255, 255, 255);
	public string BackgroundSprite = "";
}

public class dfPanel : dfControl
{
}

public class dfAtlas : MonoBehaviour
{
}
