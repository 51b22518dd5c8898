/*
 * Moves the object forward 10 units per second and jumps it 50 units sideways when the device
 * tilts, switching between two lanes.
 */
using System; // required for [Serializable] attribute

using UnityEngine;


[Serializable]
public class movement : MonoBehaviour {
public float speed = 1000.0f;
public bool ok=true;

	public void Update () {
		transform.Translate(Vector3.forward * Time.deltaTime *10);
		// Control steering
		var steering = Vector3.zero;
		steering.x =Input.acceleration.x*10;
		if (steering.sqrMagnitude > 1) {
			steering.Normalize();
		}
		
		steering *= Time.deltaTime;
		// ok holds the lane: tilting right while ok shifts +50 and clears it, tilting left while
		// clear shifts back. Normalizing and scaling keep the sign, so only the tilt direction
		// matters.
		if(steering.x>0&&ok){
			Vector3 pos = transform.position;
			pos.x = transform.position.x+50;
			transform.position=pos;
			ok=false;
		}
		else if(steering.x<0&&!ok){
			Vector3 pos = transform.position;
			pos.x = transform.position.x-50;
			transform.position=pos;
			ok=true;
		}
	}

}
