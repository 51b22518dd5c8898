using System; // required for [Serializable] attribute



using UnityEngine;

[Serializable]
public class Dra_rotateThis : MonoBehaviour{
		public float rotationSpeedX = 90;  //rotation speed
		public float rotationSpeedY;  //rotation speed
		public float rotationSpeedZ;  //rotation speed
		public bool local = true;//rotate local or global space?
		
		private Vector3 rotationVector; //vector of axies around the object should be rotated

	public Dra_rotateThis () {
		rotationVector = new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
	}

	public void Update () {
		
		//rotate the object around it's own axis
		if(local){
			// Speeds are degrees per second; multiplying by deltaTime keeps the rotation
			// independent of frame rate.
			transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);
		} 
		if(!local){
			// With local off, rotates about the world axes instead of the object's own.
			transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime,Space.World);
		}
	}
}
