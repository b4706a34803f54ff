// The game's scenes, built in code as the editor's scene files would hold them: names, tags and layers are
// the ones the scripts look for; sizes and places are the host's choice.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>The scenes in build order.</summary>
	public static void Register()
	{
		Engine.levels.Clear();
		Engine.levels.Add(new KeyValuePair<string, Action>("Splash", Splash));
		Engine.levels.Add(new KeyValuePair<string, Action>("Menu", () => { }));
		Engine.levels.Add(new KeyValuePair<string, Action>("Main", () => { }));
		Engine.levels.Add(new KeyValuePair<string, Action>("Cubetazo", () => { }));
	}

	static GameObject Make(string name, float x = 0, float y = 0)
	{
		var made = new GameObject(name);
		made.transform.position = new Vector3(x, y);
		return made;
	}

	static void Splash()
	{
		GameObject loader = Make("loader");
		loader.AddComponent<AudioSource>();
		loader.AddComponent<menu_loader>().sonido = new AudioClip("jingle");
		Make("timer").AddComponent<finLevelTimer>();
		Make("ads").AddComponent<publicidad>();
	}
}
