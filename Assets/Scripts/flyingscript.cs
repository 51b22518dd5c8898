/*
 * Flies the object around three scene objects found by name, from A to B to C and back to A.
 * Update steers toward the point whose flag is set, and pA wins if several are set. It turns
 * partway toward facing that point and moves at speed units per second. Three box checks on x and
 * z, ignoring height, then move the flag on when the object is within 3 units of a point.
 */
using UnityEngine;
using System;

[Serializable]
public class flyingscript : MonoBehaviour {
public GameObject pointa;
public GameObject pointb;
public GameObject pointc;

public bool pA=true;
public bool pB;
public bool pC;

public int speed=40;

public void Start(){
		pA = true;
		pointa = GameObject.Find("flyingpointA");
		pointb = GameObject.Find("flyingpointB");
		pointc=GameObject.Find("flyingpointC");
}

public void Update () {
		
		if(pA){
			
			var targetPosition = pointa.transform.position;
			var targetRotation = Quaternion.LookRotation (targetPosition - transform.position, Vector3.up);
			// Slerp covers a fraction deltaTime*2 of the remaining turn per frame; at 60 fps that
			// is about 3.3%, so the heading eases in rather than snapping.
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 2.0f);
			// MoveTowards never overshoots; at speed 40 and 60 fps each step is about 0.67 units.
			transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);
	
		}
	
		else if(pB){
		
			var targetPosition1 = pointb.transform.position;
			var targetRotation1 = Quaternion.LookRotation (targetPosition1 - transform.position, Vector3.up);
			 transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation1, Time.deltaTime * 2.0f);
			transform.position = Vector3.MoveTowards(transform.position,pointb.transform.position, Time.deltaTime * speed);
	  }
		else if(pC){
		
			var targetPosition2 = pointc.transform.position;
			var targetRotation2 = Quaternion.LookRotation (targetPosition2 - transform.position, Vector3.up);
			 transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation2, Time.deltaTime * 2.0f);
			transform.position = Vector3.MoveTowards(transform.position,pointc.transform.position, Time.deltaTime * speed);
	  }
	
        // Reaching A means a 6 by 6 square on x and z: with A at (100, y, 50), any x from 97 to
        // 103 and z from 47 to 53 switches the target to B. The three checks run in order without
        // else, so where squares overlap the last match sets the flag.
        if(transform.position.x <= pointa.transform.position.x+3)
            if(transform.position.x >= pointa.transform.position.x-3)
                if(transform.position.z <= pointa.transform.position.z+3)
                    if(transform.position.z >= pointa.transform.position.z-3)
                    {
                         pB=true;
                         pA=false;
                         pC=false;
                         
                    }
        if(transform.position.x <= pointb.transform.position.x+3)
            if(transform.position.x >= pointb.transform.position.x-3)
                if(transform.position.z <= pointb.transform.position.z+3)
                    if(transform.position.z >= pointb.transform.position.z-3)
                    {
                         pB=false;
                         pA=false;
                         pC=true;
                         
                    }
        // Reaching C sets pA again, closing the loop.
        if(transform.position.x <= pointc.transform.position.x+3)
            if(transform.position.x >= pointc.transform.position.x-3)
                if(transform.position.z <= pointc.transform.position.z+3)
                    if(transform.position.z >= pointc.transform.position.z-3)
                    {
                         pB=false;
                         pA=true;
                         pC=false;
                         
                    }
}
}
