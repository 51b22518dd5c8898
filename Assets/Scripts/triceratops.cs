/*
 * Drives an enemy creature that chases Target, attacks within 25 units and dies on the tenth
 * bullet collision. Update calls Attack each frame, which lowers gui_script.HEALTH, plays Target's
 * sound and shows the full-screen texture from OnGUI. It also moves the creature toward a point 22
 * units past Target while dead is set by a near bullet or the first hit. OnCollisionEnter removes
 * bullets and counts hits, and Walk_To_Player and Walk_To_Player2 start repeating forward steps.
 * Every method checks gui_script.stopescene first.
 */
using UnityEngine;

[System.Serializable]
public class triceratops : MonoBehaviour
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
		
		if (dead){
		transform.LookAt (Target);
		// The chase point sits 22 units beyond Target along world z, and MoveTowards covers 15
		// units per second without overshooting it.
		var chasePoint = new Vector3(Target.position.x, Target.position.y, Target.position.z+22);
		transform.position = Vector3.MoveTowards (transform.position, chasePoint, Time.deltaTime * 15);
	}
		
	// Stops all per-frame work once ten hits are counted.
	if  (!gui_script.stopescene && count < 10){		

		Distanc = (int) Vector3.Distance (Target.position, transform.position);							
		
		
		Attack();					
		
		if (bullet) DistBull = (int) Vector3.Distance (bullet.transform.position, transform.position);	
		
		// Runs at most once, because Active stays true. A bullet under 10 units away stops the
		// walk, schedules the second walk in 2 seconds and sets chase mode.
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
			
			count += 1;																			
			// Destroying the bullet stops one projectile from being counted on repeated contacts.
			Destroy (collision.gameObject);														
			
			// The first hit enters chase mode, cancels the second walk, plays run and schedules
			// the first walk in 1 second. Hits 2 to 9 only add to count.
			if ( count == 1 ){																	
				 
				 dead = true;
				
				 CancelInvoke ("Walk_To_Player2");
				 CancelInvoke ("Running2");														
				
				 GetComponent<Animation>().Play ("run", PlayMode.StopAll);					
											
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
		
		// Truncation turns, for example, -5.6 into -5, so the sideways jump is a whole number from
		// -10 to 10.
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
		
		// Scheduled under a separate name, so a first hit cancels this walk without stopping
		// Running.
		InvokeRepeating ("Running2", 0, 0.03f);						 
	}
}

public virtual void  Running (){
	
	if  (!gui_script.stopescene){
		// Moves 5 × Time.deltaTime per call along the forward axis set by LookAt.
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
	
	
	// From 25 to 29 units, animat plays run. Under 25, attack plays, damage and sound follow, and
	// the scheduled animat is cancelled before it can replace the attack.
	if ( Distanc < 30){

			Invoke ("animat", 0);													
		
		  if ( Distanc < 25 ){ 													
			
				
			GetComponent<Animation>().Play ("attack", PlayMode.StopAll);				
		 
			Dam ();																	
			audioplay ();
			
			CancelInvoke ("animat");												
			CancelInvoke ("Running");
			CancelInvoke ("Running2");
			
			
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
	
	// The first call only records the time, so 5 health is taken at most every 0.2 s, starting 0.2
	// s after contact.
	if (delay == 0)delay = Time.time;
	
		if (delay + 0.2f <= Time.time){							
		
		gui_script.HEALTH -= 5;										
		delay = Time.time;
	}
	}
}

public virtual void  audioplay (){
	
	if  (!gui_script.stopescene && main_menu.soundbool){		
	
	// Limits the sound to one restart per second in the same way. If gui_script.kill is set, the
	// sound is stopped right after Play.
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
