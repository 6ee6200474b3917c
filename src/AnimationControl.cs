/*
 * Plays the Animator state named after a PlayerAnimationState value, either at once or with a 0.1
 * crossfade.
 */
using UnityEngine;

public class AnimationControl : MonoBehaviour {

	public CharacterModelColor modelColor;

	public Transform ballAnimationBone;

	public Animator animator;

	public void Play_StateName(StateDictionary.PlayerAnimationState state, bool crossFade){

		if(crossFade == true){

			animator.CrossFade(state.ToString(), 0.1f);
		}
		else{

			animator.Play(state.ToString());
		}
	}
}
