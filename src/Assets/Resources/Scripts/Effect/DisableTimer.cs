/*
 * Deactivates its game object LengthFrame/30 seconds after Start, through a coroutine started by
 * name.
 */
using UnityEngine;
using System.Collections;

public class DisableTimer : MonoBehaviour {

	public float LengthFrame;
	
	void Start () {
		StartCoroutine("StartDisable");
	}
	
	IEnumerator StartDisable () {
		yield return new WaitForSeconds (LengthFrame / 30.0f);
		gameObject.SetActive (false);
	}
}
