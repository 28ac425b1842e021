/*
 * Loads the named scene 0.3 seconds after LoadLevel, through a coroutine on this component.
 */
using UnityEngine;
using System.Collections;

public class SwitchScene : MonoBehaviour {
		
		public virtual void LoadLevel (string lname){
			
			StartCoroutine(WaitTime(0.3f,lname));
		}
		
		public virtual IEnumerator WaitTime (float time,string lname) {
		yield return new WaitForSeconds(time);
		Application.LoadLevel(lname);
	}
} //class
