using UnityEngine;

/// <summary>
/// Sits on the game camera's object, so camera is that Camera.
/// </summary>
public class GameViewCamera : MonoBehaviour {

	public bool isFollow = false;

	public Transform tutorialSpot;
	public Transform lobbySpot;

	public void Set_TutorialCam(){

		isFollow = false;

		transform.position = tutorialSpot.position;
	}

	public void Set_LobbyCam(){

		isFollow = false;

		transform.position = lobbySpot.position;
	}
}
