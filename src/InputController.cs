/*
 * Shows or hides a player's selection marker, sprite_Selected.
 */
using UnityEngine;

public class InputController : MonoBehaviour {

	public GameObject sprite_Selected;

	public void Show_SelectedSprite(){

		sprite_Selected.SetActive(true);
	}

	public void DontShow_SelectedSprite(){

		sprite_Selected.SetActive(false);
	}
}
