/*
 * Plays the Animator's Show or Hide state from its start and flags a transition until
 * OnTransitionDone clears it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MUI
{
	public class MTransition : MonoBehaviour
	{
		[HideInInspector]
		public bool isInTransition;

		private Animator _animator;

		public virtual void Awake(){
			// Show and Hide rely on this, so Awake must run first.
			_animator = GetComponent<Animator>();
		}

		public virtual void Show(){
			isInTransition = true;
			_animator.Play("Show",0,0);
		}
		public virtual void Hide(){
			isInTransition = true;
			_animator.Play("Hide",0,0);
		}
		public void OnTransitionDone(){
			isInTransition = false;
		}
	}
}
