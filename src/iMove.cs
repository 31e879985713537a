/*
 * Moves the object forward at speed units per second while enabled; StartMove re-enables it.
 */
using UnityEngine;
using System.Collections;

public class iMove : MonoBehaviour {
	
	public float speed = 0.05f;
	
	void Update(){
		transform.position = transform.position + transform.forward * speed * Time.deltaTime;
	}
	void StartMove(){
		enabled = true;
	}
}
