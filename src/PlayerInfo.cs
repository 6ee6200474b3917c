/*
 * Links a player's head bone, field position, animation control and input marker.
 */
using UnityEngine;

public class PlayerInfo : MonoBehaviour {

	public Transform headBone;

	public StateDictionary.PlayerPosition playerPosition;

	public AnimationControl animationControl;

	public InputController inputController;
}
