using UnityEngine;
using System.Collections;

public class GunHanddle : MonoBehaviour {
	
	public float fireRate = 0.5f;
	public float normalFieldOfView = 60f;
	public float zoomFieldOfView = 20f;
	
	float nextFire;
	
	// GameGUI calls Shoot on every GUI pass while fire is held, so a shot goes off at most once
	// per fireRate seconds. The nearest collider on the gun's line of fire gets the message "Hit".
	public void Shoot(){
		if(Time.time < nextFire){
			return;
		}
		nextFire = Time.time + fireRate;
		RaycastHit hit;
		if(Physics.Raycast(transform.position, transform.forward, out hit)){
			hit.collider.SendMessage("Hit");
		}
	}
	public void Zoom(){
		Camera cam = GetComponent<Camera>();
		if(cam.fieldOfView == zoomFieldOfView){
			cam.fieldOfView = normalFieldOfView;
		}
		else{
			cam.fieldOfView = zoomFieldOfView;
		}
	}
}
