/*
 * Loads the "menu" scene on the first frame any touch is active. contandoDedos recounts touches
 * every frame and skips those that ended or were cancelled.
 */
using UnityEngine;
using System;

[Serializable]
public class saltarHistoria : MonoBehaviour {
	public  double fingerCount = 0;
	public virtual void Start () {
	}
	
	public virtual void Update () {
		contandoDedos ();
		if (fingerCount >0) {
			Application.LoadLevel("menu");
		}
	}
	
	public virtual void contandoDedos(){
		fingerCount =0;
		foreach (Touch touch in Input.touches) {
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
					fingerCount += 1;
		}
	}
}
