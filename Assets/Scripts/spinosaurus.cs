/*
 * Drives a larger enemy creature that chases Target, bites at range and dies on the tenth bullet
 * collision. Each frame, Update reads distances and calls Attack, which lowers gui_script.HEALTH,
 * plays Target's sound and shows the full-screen texture in OnGUI. A bullet within 100 units, or a
 * first hit, sets dead, which makes the creature chase a point 22 units past Target on z.
 * OnCollisionEnter consumes each bullet and counts hits. Walk_To_Player and Walk_To_Player2 start
 * repeating forward steps of 30 × Time.deltaTime. Every method does nothing while
 * gui_script.stopescene is set.
 */
using UnityEngine;

[System.Serializable]
public class spinosaurus : MonoBehaviour
{
			
	public int count;		
	public Transform Target;	
	public int Distanc;			
	public	Texture tex;			
	public bool kill1;			
	public int DistBull;
	public GameObject bullet;
	public GameObject head;
	public bool dead;
	public int i;
	public bool Active;
	public float delay;			
	public float adelay;
	
	
	public virtual void  Start (){
		DistBull = 100;
		dead = false;
												
		// devalue starts only if the scene is running at Start. Without it, DistBull keeps the
		// last bullet distance instead of returning to 100.
		if (!gui_script.stopescene)		InvokeRepeating ("devalue", 0, 0.02f);				
				
	}
	
	public virtual void  Update (){
		
		if (dead){
		transform.LookAt (Target);
		// The chase aims 22 units past Target along world z, not at Target itself. MoveTowards at
		// 15 units per second stops on that point without overshooting.
		var chasePoint = new Vector3(Target.position.x, Target.position.y, Target.position.z+22);
		transform.position = Vector3.MoveTowards (transform.position, chasePoint, Time.deltaTime * 15);
	}
		
	// Ten hits end the per-frame work, matching the count == 10 death branch below.
	if  (!gui_script.stopescene && count < 10){		

		Distanc = (int) Vector3.Distance (Target.position, transform.position);							
		
		
		Attack();					
		
		if (bullet) DistBull = (int) Vector3.Distance (bullet.transform.position, transform.position);	
		
		// With a 100-unit trigger, most bullets in range start the chase. Active keeps this from
		// firing more than once.
		if (DistBull < 100 && !dead && !Active){ 										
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
			
			// Each hit disables movment and hides head, and nothing in this class turns them back
			// on.
			GetComponent<movment>().enabled = false;
				 head.SetActive(false);
			count += 1;																			
			// Destroying the bullet keeps one projectile from counting twice and lets Attack's tag
			// search find a different bullet.
			Destroy (collision.gameObject);														
			// Time.timeScale is set back to normal speed on every hit.
			Time.timeScale = 1;																	
			
			
			// The first hit enters chase mode, cancels the second walk and schedules the first
			// walk in 1 second. Hits 2 to 9 only add to count.
			if ( count == 1 ){																	
				 
				 dead = true;
				
				 CancelInvoke ("Walk_To_Player2");
				 CancelInvoke ("Running2");														
														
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
		
		// The truncated random value gives a whole-number side step from -10 to 10. For example,
		// -3.4 becomes -3.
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
		
		// Running2 has its own name, so a first hit can cancel it separately from Running.
		InvokeRepeating ("Running2", 0, 0.03f);						 
	}
}

public virtual void  Running (){
	
	if  (!gui_script.stopescene){
		// Each call moves 30 × Time.deltaTime, six times the step used by the smaller creatures.
		transform.Translate (Vector3.forward * Time.deltaTime * 30);		
	}
	}

public virtual void  Running2 (){
	
	if  (!gui_script.stopescene){
		transform.Translate (Vector3.forward * Time.deltaTime * 30);		
	}
}

public virtual void  Attack (){
	
	if  (!gui_script.stopescene){
	bullet = GameObject.FindGameObjectWithTag ("Bullet");					
	
	
	// From 35 to 39 units, animat plays run. Under 35, bite plays, damage and sound follow, and
	// the pending animat is cancelled before it runs.
	if ( Distanc < 40){

			Invoke ("animat", 0);													
		
		  if ( Distanc < 35){ 													
			
				
			GetComponent<Animation>().Play ("bite", PlayMode.StopAll);				
		 
			Dam ();																	
			audioplay ();
			
			CancelInvoke ("animat");												
			CancelInvoke ("Running");
			CancelInvoke ("Running2");
			
			
		 			// Once set, kill1 keeps OnGUI drawing tex over the whole screen.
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
	
	// The first call only records the time, so health drops by 5 at most every 0.2 s. For example,
	// contact at 2.0 s gives the first loss at 2.2 s.
	if (delay == 0)delay = Time.time;
	
		if (delay + 0.2f <= Time.time){							
		
		gui_script.HEALTH -= 5;										
		delay = Time.time;
	}
	}
}

public virtual void  audioplay (){
	
	if  (!gui_script.stopescene && main_menu.soundbool){		
	
	// The same stamp-and-compare pattern, with a 1-second gap, limits how often Target's sound
	// restarts. gui_script.kill stops it immediately after Play.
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
