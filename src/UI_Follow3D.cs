using UnityEngine;
using System.Collections;

/// <summary>
/// A label that stands where its 3D target appears on the game camera.
/// </summary>
public class UI_Follow3D : MonoBehaviour {

	public UILabel label;

	[HideInInspector]
	public Transform followTrans;

	[HideInInspector]
	public IEnumerator curCo;

	private Camera gameCam;

	public void Set_Info(Transform target, Camera gameCam){

		followTrans = target;

		this.gameCam = gameCam;
	}

	void LateUpdate(){

		if(followTrans == null){
			return;
		}

		Vector3 viewPos = gameCam.WorldToViewportPoint(followTrans.position);

		transform.position = UI_InGame.instance.uiCam.ViewportToWorldPoint(viewPos);
	}
}
