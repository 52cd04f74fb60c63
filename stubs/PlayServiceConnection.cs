// Stand-in for the Play Services plugin: signs in the player that PLAY_PLAYER names.
using System;
using UnityEngine;

public class PlayServiceConnection : MonoBehaviour {
	void ConnectToPlaySertivce(){
		gameObject.SendMessage(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PLAY_PLAYER")) ? "PlayerDisconected" : "PlayerConnectd");
	}
}
