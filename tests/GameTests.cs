/*
 * xUnit tests that drive the scene through Program.Play and check what it prints to the console or
 * writes to disk. The constructor resets the shared static state (scene list, Service.native and
 * loaded level) and sends console output to a buffer. It then builds the scene and plays one empty
 * frame, so every component's Start has run before a test begins. Played clears the buffer first,
 * so its result holds only that one frame's output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class GameTests {
	StringWriter output = new StringWriter();

	public GameTests(){
		GameObject.scene.Clear();
		Service.native = null;
		Application.loadedLevel = 0;
		// HttpClient takes its default proxy from http_proxy, so web requests go to the local
		// server that AdLevelFromAdServer starts on port 8765.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:8765");
		Console.SetOut(output);
		Program.BuildScene();
		Program.Play("");
	}

	string Played(string line){
		output.GetStringBuilder().Clear();
		Program.Play(line);
		return output.ToString();
	}

	[Fact]
	public void OneServiceAcrossLevels(){
		Program.Play("level 1");
		Assert.Single(GameObject.scene, g => g.GetComponent("Service") != null);
	}

	[Fact]
	public void AdsSetUpAtStartAndShown(){
		Assert.Contains("unit ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY\nkeyword game\ninterstitial unit ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", output.ToString());
		Assert.Contains("loaded\ninterstitial shown", Played("showAd"));
		Program.Play("loadAd");
		Assert.StartsWith("interstitial shown", Played("showAd"));
	}

	[Fact]
	public void BannerOnlyOnBannerLevels(){
		Assert.Contains("SMART_BANNER\nbanner shown", Played("level 1"));
		string other = Played("level 3");
		Assert.Contains("hidden\nbanner refreshed", other);
		Assert.DoesNotContain("shown", other);
	}

	[Fact]
	public void PSavesNumberedPngs(){
		if(Directory.Exists("Screenshots")) Directory.Delete("Screenshots", true);
		Program.Play("key p");
		Program.Play("key p");
		foreach(string n in new[]{"1", "2"})
			Assert.Equal(new byte[]{73, 72, 68, 82, 0, 0, 2, 128, 0, 0, 1, 224}, File.ReadAllBytes("Screenshots/640x480_level_-0-" + n + ".png")[12..24]);
	}

	[Fact]
	public void CursorHiddenAndDrawnOnMouse(){
		Assert.False(Screen.showCursor);
		Assert.Contains("DrawTexture 92 42 16 16", Played("mouse 100 50"));
	}

	[Fact]
	public void AdLevelFromAdServer(){
		Program.Play("level 1");
		Assert.Equal(0, Service.native.adLevel);
		Process server = Process.Start("python3", "../../../../stubs/adserver.py 8765 3");
		// Polls for up to 50 frames, 100 ms apart, loading level 2 again each time until adLevel
		// leaves 0.
		for(int i = 0; i < 50 && Service.native.adLevel == 0; i++){
			Thread.Sleep(100);
			Program.Play("level 2");
		}
		server.Kill();
		Assert.Equal(3, Service.native.adLevel);
	}

	[Fact]
	public void ConnectButtonSignsIn(){
		Environment.SetEnvironmentVariable("PLAY_PLAYER", "ann");
		Program.Play("mouse 5 5");
		Assert.DoesNotContain("Event", Played("click"));
		Program.Play("mouse 20 100");
		Assert.Contains("Player Connected", Played("click"));
		Environment.SetEnvironmentVariable("PLAY_PLAYER", null);
		Assert.Contains("Player Disconected", Played("click"));
	}
}
