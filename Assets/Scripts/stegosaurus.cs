/*
 * Drives an enemy creature that chases Target, swings at it within 25 units and dies on the tenth
 * bullet collision. Update logs the dead flag every frame, moves toward a point 22 units past
 * Target while that flag is set, and calls Attack, which lowers gui_script.HEALTH, plays Target's
 * sound and sets the full-screen texture in OnGUI. A bullet within 10 units, or the first hit,
 * sets the flag. OnCollisionEnter consumes bullets and counts hits, and the walk methods start
 * repeating 5 × Time.deltaTime forward steps. All of it pauses while gui_script.stopescene is set.
 */
using UnityEngine;

[System.Serializable]
public class stegosaurus : MonoBehaviour
{
			
	public int count;		
	public Transform Target;	
	public int Distanc;			
	public	Texture tex;			
	public bool kill1;			
	public int DistBull;
	public GameObject bullet;
	public bool dead;
	public int i;
	public bool Active;
	public float delay;			
	public float adelay;
	
	
	public virtual void  Start (){
		DistBull = 100;
												
		if (!gui_script.stopescene)		InvokeRepeating ("devalue", 0, 0.02f);				
				
	}
	
	public virtual void  Update (){
		
		print (dead);
		
		if (dead){
		transform.LookAt (Target);
		// The target point is offset by 22 units along world z. MoveTowards at 15 units per second
		// lands exactly on it instead of passing it.
		var chasePoint = new Vector3(Target.position.x, Target.position.y, Target.position.z+22);
		transform.position = Vector3.MoveTowards (transform.position, chasePoint, Time.deltaTime * 15);
		print ("dead..............");
	}
		
	// After ten hits, distance checks and attacks stop for the rest of the death delay.
	if  (!gui_script.stopescene && count < 10){		

		Distanc = (int) Vector3.Distance (Target.position, transform.position);							
		
		
		Attack();					
		
		// When no Bullet-tagged object exists, DistBull falls back to the 100 that devalue writes
		// every 0.02 s.
		if (bullet) DistBull = (int) Vector3.Distance (bullet.transform.position, transform.position);	
		
		// Fires at most once, because Active is never cleared: stops the walk, schedules the
		// second walk in 2 seconds and enters chase mode.
		if (DistBull < 10 && !dead && !Active){ 										
			 Active = true;
			 
			CancelInvoke ("Running");														
			CancelInvoke ("Walk_To_Player");
			Invoke ("Walk_To_Player2", 2);
			
			print ("dead");																
			 dead = true;			
          }
	}
	}
	
	public virtual void  OnCollisionEnter ( Collision collision   ){

		if (!gui_script.stopescene && collision.gameObject.tag == "Bullet"){					
			
			 print ("count=" + count);
			 
			 count += 1;																		
			 // Removing the bullet keeps it from registering again on a later contact.
			 Destroy (collision.gameObject);													
			
			// First hit: enters chase mode, stops the second walk, plays swing and restarts the
			// first walk after 1 second. Hits 2 to 9 only raise count.
			if ( count == 1 ){																	
				 
				 dead = true;
				
				 CancelInvoke ("Walk_To_Player2");
				 CancelInvoke ("Running2");														
				
				 GetComponent<Animation>().Play ("swing", PlayMode.StopAll);					
											
				 Invoke ("Walk_To_Player", 1);		  
			 }
			
			else if ( count == 10){								
				
				dead = false;
				
				gui_script.currentscore += 1;
				
				CancelInvoke ("Attack");
				CancelInvoke ("Running");
				CancelInvoke ("Walk_To_Player");
				CancelInvoke ("Walk_To_Player2");
				CancelInvoke ("Running2");
				
					GetComponent<Animation>().Play ("die", PlayMode.StopAll);				
					Destroy(gameObject, 4);					
			}
			
		}
	}
	
	
	
public virtual void  Walk_To_Player (){
	
	if  (!gui_script.stopescene){
		transform.LookAt (Target);											
		
		// Random.Range includes both ends, and truncation maps, for example, 7.9 to 7, so the
		// sideways jump is a whole number from -10 to 10.
		i = (int) Random.Range (-10f, 10f);											
		Vector3 pos = transform.position;
		pos.x = transform.position.x + i;
		transform.position = pos;					
		
		GetComponent<Animation>().Play ("run",  PlayMode.StopAll);				
		
		InvokeRepeating ("Running", 0, 0.03f);	
	}
	
}



public virtual void  Walk_To_Player2 (){
	
	if  (!gui_script.stopescene){
		transform.LookAt (Target);											
		
		i = (int) Random.Range (-10f, 10f);											
		Vector3 pos = transform.position;
		pos.x = transform.position.x + i;
		transform.position = pos;					
		
		GetComponent<Animation>().Play ("run",  PlayMode.StopAll);			
		
		// Kept separate from Running, so the first hit can cancel this walk alone.
		InvokeRepeating ("Running2", 0, 0.03f);						 
	}
}

public virtual void  Running (){
	
	if  (!gui_script.stopescene){
		transform.Translate (Vector3.forward * Time.deltaTime * 5);		
	}
	}

public virtual void  Running2 (){
	
	if  (!gui_script.stopescene){
		transform.Translate (Vector3.forward * Time.deltaTime * 5);		
	}
}

public virtual void  Attack (){
	
	if  (!gui_script.stopescene){
	bullet = GameObject.FindGameObjectWithTag ("Bullet");					
	
	
	// At 25 to 29 units, only animat runs. Under 25, swing plays, Dam and audioplay run, and the
	// pending animat is cancelled so it cannot override swing.
	if ( Distanc < 30){

			Invoke ("animat", 0);													
		
		  if ( Distanc < 25){ 													
			
				
			GetComponent<Animation>().Play ("swing", PlayMode.StopAll);				
		 
			Dam ();																	
			audioplay ();
			
			CancelInvoke ("animat");												
			CancelInvoke ("Running");
			CancelInvoke ("Running2");
			
			
		 			// kill1 stays true, so the screen texture remains once the creature has
		 			// reached attack range.
		 			kill1 = true;													
		  }			   			
		 }
		 
		
	}
}
	
	
public virtual void  animat (){
	
	if  (!gui_script.stopescene){
		GetComponent<Animation>().Play ("run",  PlayMode.StopAll);			
	}
}  

public virtual void  OnGUI (){ 
												
	if (!gui_script.stopescene && kill1) GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), tex);					
}

public virtual void  devalue (){
	
	if  (!gui_script.stopescene){
		DistBull = 100;												
	}
}

public virtual void  Dam (){
	
	if  (!gui_script.stopescene){
	
	// Damage waits 0.2 s after the first contact. A first contact at 4.0 s costs 5 health at 4.2
	// s, 4.4 s and so on.
	if (delay == 0)delay = Time.time;
	
		if (delay + 0.2f <= Time.time){							
		
		gui_script.HEALTH -= 5;										
		delay = Time.time;
	}
	}
}

public virtual void  audioplay (){
	
	if  (!gui_script.stopescene && main_menu.soundbool){		
	
	// The same timing check with a 1-second gap, so Target's sound restarts no more than once a
	// second.
	if (adelay == 0)adelay = Time.time;
	
		if (adelay + 1 <= Time.time){							
		
		Target.GetComponent<AudioSource>().Play();
			
			print ("nva");																				
		
		adelay = Time.time;
				
				if ( gui_script.kill ){
					Target.GetComponent<AudioSource>().Stop();								
				}
			}
	}
}

}
