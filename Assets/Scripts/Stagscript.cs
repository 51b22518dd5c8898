/*
 * Drives one enemy creature that closes in on Target, attacks at short range and dies on the
 * second bullet collision. Each frame, Update measures distances and calls Attack, which lowers
 * gui_script.HEALTH, plays Target's sound and turns on the full-screen texture that OnGUI draws. A
 * bullet within 10 units sets dead, which starts a straight chase. OnCollisionEnter counts hits
 * and schedules Walk_To_Player or Walk_To_Player2, which start repeating Running or Running2
 * steps. Every method does nothing while gui_script.stopescene is set.
 */
using UnityEngine;

[System.Serializable]
public class Stagscript : MonoBehaviour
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
												
		// The repeating reset is started only when pauseGame.p is false at Start, as for the lion;
		// the other creatures check gui_script.stopescene.
		if (!pauseGame.p)		InvokeRepeating ("devalue", 0, 0.02f);				
				
	}
	
	public virtual void  Update (){
		
		// The dead flag acts as chase mode here: once a bullet has come within 10 units, the
		// creature faces Target and moves straight at it at 5 units per second until the second
		// hit clears the flag.
		if (dead){
		transform.LookAt (Target);
		transform.position = Vector3.MoveTowards (transform.position, Target.position, Time.deltaTime * 5);
	}
		
	// Once count reaches 2, this whole block stops, so a dying creature no longer measures
	// distance, attacks or reacts to bullets.
	if  (!gui_script.stopescene && count < 2){		

		// The cast truncates, so 5.9 units reads as 5 and already falls inside the attack range of
		// 6.
		Distanc = (int) Vector3.Distance (Target.position, transform.position);							
		
		
		Attack();					
		
		// With no Bullet-tagged object, DistBull keeps the 100 that devalue writes, which is above
		// the 10-unit trigger.
		if (bullet) DistBull = (int) Vector3.Distance (bullet.transform.position, transform.position);	
		
		// Active is never cleared, so this reaction happens at most once per creature.
		if (DistBull < 10 && !dead && !Active){ 										
			 Active = true;
			 
			CancelInvoke ("Running");														
			CancelInvoke ("Walk_To_Player");
			Invoke ("Walk_To_Player2", 2);
			
			 dead = true;			
          }
	}
	}
	
	public virtual void  OnCollisionEnter ( Collision collision   ){

		if (!gui_script.stopescene && collision.other.tag == "Bullet"){					
			print ("bullet");
			count += 1;																			
			
			
			// First hit: cancels the second walk, plays getHit and restarts the first walk after 1
			// second.
			if ( count == 1 ){																	
				 
				 CancelInvoke ("Walk_To_Player2");
				 CancelInvoke ("Running2");
				 
				 GetComponent<Animation>().Play ("getHit", PlayMode.StopAll);				
												
				 Invoke ("Walk_To_Player", 1);		  
			 }
			
			else if ( count == 2){								
				
				dead = false;
				
				gui_script.currentscore += 1;
				
				CancelInvoke ("Attack");
				CancelInvoke ("Running");
				CancelInvoke ("Walk_To_Player");
				CancelInvoke ("Walk_To_Player2");
				CancelInvoke ("Running2");
				
				GetComponent<Animation>().Play ("death", PlayMode.StopAll);				
				Destroy(gameObject, 4);					
			}
			
		}
	}
	
	
	
public virtual void  Walk_To_Player (){
	
	if  (!gui_script.stopescene){
		transform.LookAt (Target);											
		
		// Float Random.Range includes both ends and the cast truncates toward zero, so -9.7 gives
		// -9 and 0.8 gives 0. The side step is a whole number from -10 to 10, with 0 twice as
		// likely as any other value.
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
		
		// Running2 is scheduled under its own name, so the first hit can cancel this walk without
		// touching one started by Walk_To_Player.
		InvokeRepeating ("Running2", 0, 0.03f);						 
	}
}

public virtual void  Running (){
	
	if  (!gui_script.stopescene){
		// Each call moves 5 × Time.deltaTime along the local forward axis, which LookAt pointed at
		// Target.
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
	
	
	// From 6 to 29 units, only animat is scheduled. Under 6, the attack plays and the pending
	// animat is cancelled in the same call, before it can replace the attack animation.
	if ( Distanc < 30){

			Invoke ("animat", 0);													
		
		  if ( Distanc < 6 ){ 													
			
				
			GetComponent<Animation>().Play ("hornAttack1", PlayMode.StopAll);				
		 
			Dam ();																	
			audioplay ();
			
			CancelInvoke ("animat");												
			CancelInvoke ("Running");
			CancelInvoke ("Running2");
			
			
		 			// kill1 is never reset in this class, so the full-screen texture stays up
		 			// after the first contact.
		 			kill1 = true;													
		  }			   			
		 }
		 
		
	}
}
	
	
public virtual void  animat (){
	
	if  (!gui_script.stopescene){
		GetComponent<Animation>().Play ("hornAttack1",  PlayMode.StopAll);			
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
	
	// The first call only stamps the time, so damage starts 0.2 s later. For example, a first
	// contact at 3.0 s costs its first 5 points at 3.2 s, then 5 more every 0.2 s while in range.
	if (delay == 0)delay = Time.time;
	
		if (delay + 0.2f <= Time.time){							
		
		gui_script.HEALTH -= 5;										
		delay = Time.time;
	}
	}
}

public virtual void  audioplay (){
	
	if  (!gui_script.stopescene && main_menu.soundbool){		
	
	// Uses the same stamping as Dam with a 1-second gap, so the sound restarts at most once a
	// second.
	if (adelay == 0)adelay = Time.time;
	
		if (adelay + 1 <= Time.time){							
		
		Target.GetComponent<AudioSource>().Play();
			
			print ("nva");																				
		
		adelay = Time.time;
				
				// When gui_script.kill is set, the sound is stopped right after Play.
				if ( gui_script.kill ){
					Target.GetComponent<AudioSource>().Stop();								
				}
			}
	}
}

}
