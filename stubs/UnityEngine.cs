// Stand-in for the Unity engine: what the scripts call, and the player loop for Program.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using StbImageWriteSharp;

namespace UnityEngine;

public class Object {
	/// <summary>
	/// Removes the object from the scene list at once, where Unity waits until the end of the
	/// frame. A component passed here is left in place, unlike in Unity.
	/// </summary>
	public static void Destroy(Object o){ GameObject.scene.Remove(o as GameObject); }
	public static void DestroyImmediate(Object o){ Destroy(o); }
	public static void DontDestroyOnLoad(Object o){ ((GameObject)o).kept = true; }
	internal static object Call(object o, string m){
		return o.GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, null);
	}
}

public class Component : Object {
	public GameObject gameObject;
	internal bool started;
	internal List<IEnumerator> running = new List<IEnumerator>();
}

public class MonoBehaviour : Component {
	public void StartCoroutine(string m){ StartCoroutine((IEnumerator)Call(this, m)); }
	public void StartCoroutine(IEnumerator e){ if(e.MoveNext()) running.Add(e); }
}

public class Camera : Component {
	public Object targetTexture;
}

public class GameObject : Object {
	public static List<GameObject> scene = new List<GameObject>();
	public string tag;
	internal bool kept;
	List<Component> components = new List<Component>();

	public GameObject(){ scene.Add(this); }
	public static GameObject FindWithTag(string t){ return scene.Find(g => g.tag == t); }
	public Component GetComponent(string t){ return components.Find(c => c.GetType().Name == t); }
	public void SendMessage(string m){ foreach(Component c in components) Call(c, m); }

	public T AddComponent<T>() where T : Component, new() {
		T c = new T();
		c.gameObject = this;
		components.Add(c);
		Call(c, "Awake");
		return c;
	}

	public static void Frame(){
		List<Component> all = scene.SelectMany(g => g.components).ToList();
		foreach(Component c in all) if(!c.started){ c.started = true; Call(c, "Start"); }
		foreach(string m in new[]{"Update", "OnGUI"}) foreach(Component c in all) Call(c, m);
		foreach(Component c in all) c.running.RemoveAll(e => !e.MoveNext());
		Input.keys.Clear();
		Input.click = false;
	}
}

public enum TextureFormat { RGB24 }

public class Texture2D : Object {
	int width, height;
	public Texture2D(int w, int h, TextureFormat f, bool mipmap){ width = w; height = h; }
	/// <summary>
	/// The body is empty here, so EncodeToPNG writes an image of zero bytes, while Unity copies the
	/// screen pixels into the texture.
	/// </summary>
	public void ReadPixels(Rect r, int x, int y, bool mipmaps){}
	public byte[] EncodeToPNG(){
		MemoryStream s = new MemoryStream();
		new ImageWriter().WritePng(new byte[width * height * 3], width, height, ColorComponents.RedGreenBlue, s);
		return s.ToArray();
	}
}

public class WaitForEndOfFrame {}

public struct Vector2 {
	public float x, y;
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float w, float h){ this.x = x; this.y = y; width = w; height = h; }
}

public static class Screen {
	public static int width = 640, height = 480;
	public static bool showCursor = true;
}

public static class Input {
	public static HashSet<string> keys = new HashSet<string>();
	public static bool click;
	public static bool GetKeyDown(string k){ return keys.Contains(k); }
}

public class Event {
	public static Event current = new Event();
	public Vector2 mousePosition;
}

public static class GUI {
	public static bool Button(Rect r, string text){
		Vector2 m = Event.current.mousePosition;
		return Input.click && m.x >= r.x && m.y >= r.y && m.x < r.x + r.width && m.y < r.y + r.height;
	}
	public static void DrawTexture(Rect r, Texture2D t){ Debug.Log("DrawTexture " + r.x + " " + r.y + " " + r.width + " " + r.height); }
}

public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxPlayer }

public static class Application {
	public static int loadedLevel;
	public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	public static string dataPath = "Game_Data";

	public static void LoadLevel(int level){
		GameObject.scene.RemoveAll(g => !g.kept);
		loadedLevel = level;
		foreach(GameObject g in GameObject.scene) g.SendMessage("OnLevelWasLoaded");
	}
}

public static class Debug {
	public static void Log(object message){ Console.WriteLine(message); }
}

public enum TextAnchor { UpperCenter }

public class WWWForm : Dictionary<string, string> {
	public void AddField(string name, string value){ this[name] = value; }
}

public class WWW {
	public string text, error;
	/// <summary>
	/// Blocks until the response arrives, whereas Unity's WWW returns at once and fills text and
	/// error when the request finishes.
	/// </summary>
	public WWW(string url, WWWForm form){
		try {
			text = new HttpClient().PostAsync(url, new FormUrlEncodedContent(form)).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
		} catch(Exception e) {
			error = e.GetBaseException().Message;
		}
	}
}
