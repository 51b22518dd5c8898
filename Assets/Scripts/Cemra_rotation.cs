using UnityEngine;
using System;

[Serializable]
public class Cemra_rotation : MonoBehaviour {
	public Transform target;
	public float rotation_angle;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	// rotation_angle is applied per frame, not per second, so the orbit speed follows frame rate.
	transform.RotateAround (target.transform.position, Vector3.up, rotation_angle);
	}
}
