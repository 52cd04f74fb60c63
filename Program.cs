/*
 * Builds a scene of game objects and plays it from standard input, one frame per line: the first
 * word picks the action (key, mouse, click, level, loadAd, showAd) and the rest are its arguments.
 * Any other line, even an empty one, still runs a frame.
 */
using System;
using UnityEngine;

public class Program {
	public static void BuildScene(){
		new GameObject().AddComponent<Service>().bannerLevels = new int[]{1, 2};
		GameObject camera = new GameObject();
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<ScreenshotTakerIndie>();
		camera.AddComponent<cursor>().yourCursor = new Texture2D(16, 16, TextureFormat.RGB24, false);
		GameObject connect = new GameObject();
		connect.AddComponent<JSUseExample>();
		connect.AddComponent<PlayServiceConnection>();
	}

	public static void Play(string line){
		string[] words = line.Split(' ');
		switch(words[0]){
			case "key": Input.keys.Add(words[1]); break;
			case "mouse": Event.current.mousePosition = new Vector2{ x = float.Parse(words[1]), y = float.Parse(words[2]) }; break;
			case "click": Input.click = true; break;
			// LoadLevel drops every object not kept across loads, so the scene is built again
			// afterwards.
			case "level": Application.LoadLevel(int.Parse(words[1])); BuildScene(); break;
			case "loadAd": Service.native.loadAd(); break;
			case "showAd": Service.native.ShowAd(); break;
		}
		GameObject.Frame();
	}

	public static void Main(){
		BuildScene();
		for(string line; (line = Console.ReadLine()) != null;) Play(line);
	}
}
