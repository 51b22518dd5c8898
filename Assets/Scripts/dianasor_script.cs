/*
 * Drives a flying enemy that approaches Target, strikes with swing1 when close, and dies after
 * five Bullet hits. dead starts set, so Update keeps Walk_To_Player scheduled from the first
 * frame; each run faces Target, plays fly and restarts a repeating forward step of 0.5 times frame
 * time every 0.03 s. Attack looks up a Bullet-tagged object each frame, and under 25 units it
 * damages gui_script.HEALTH and stops the movement repeats. Every step checks
 * gui_script.stopescene, and score and health are shared through gui_script.
 */
using UnityEngine;
using System;

[Serializable]
public class dianasor_script : MonoBehaviour {
public int count;
public Transform Target;
public int Distanc;
public Texture tex;
public bool kill1;
public int DistBull;
public GameObject bullet;
public bool dead=true;
public int i;
public bool Active;
public float delay;
public float adelay;
public void Start () {
	DistBull=100;
	dead=true; 
	// flyBegin plays 0.1 s after Start; the first Walk_To_Player, scheduled 0.2 s after the first
	// Update, replaces it with fly.
	Invoke("StartFly",0.1f);
	if(!gui_script.stopescene)
		InvokeRepeating("devalue",0,0.02f);
	}

public void Update () {
print("DEad"+dead);
	if(dead){
	print ("IN DEad"+dead);
		transform.LookAt(Target);
		// Scheduled again once the last one has run, while dead is set.
		if(!IsInvoking("Walk_To_Player"))
		Invoke("Walk_To_Player",0.2f);
		}
		// Once count reaches 5, Attack and the bullet-distance check stop running, while the dead
		// branch above is not gated by count.
		if(!gui_script.stopescene&&count<5){
		Distanc=(int)Vector3.Distance(Target.position,transform.position);
		
		Attack();
		if(bullet)
			DistBull=(int)Vector3.Distance(bullet.transform.position,transform.position);
		if(DistBull<30&&!dead&&!Active){
		Active=true;
		CancelInvoke("Running");
		CancelInvoke("Walk_To_Player");
		Invoke("Walk_To_Player2",0);
			print("dead");
			dead=true;
			
		}
		}
	}
	
	 public void OnCollisionEnter(Collision collision){
	 	
	 	if(!gui_script.stopescene)
   			if(collision.gameObject.tag=="Bullet"){
   				count++;
   				Destroy(collision.gameObject);
   				// A first hit plays swing1 and schedules Walk_To_Player a second later; the fifth
   				// hit adds 1 to the score, cancels every repeat and removes the object after 3
   				// seconds.
   				if(count==1){
   					dead=true;
   					
   					CancelInvoke("Walk_To_Player2");
   					CancelInvoke("Running2");
	   				GetComponent<Animation>().Play("swing1",PlayMode.StopAll);
	 				Invoke("Walk_To_Player",1);
	 			}				
	 		else if(count==5){
	 			dead=false;
	 			gui_script.currentscore=gui_script.currentscore+1;
	 			CancelInvoke("Attack");
	 			CancelInvoke("Running");
	 			CancelInvoke("Walk_To_Player");
	 			CancelInvoke("Walk_To_Player2");
	 			CancelInvoke("Running2");
	 			GetComponent<Animation>().Play("die",PlayMode.StopAll);
	 			Destroy(gameObject,3);
	 		}
	 	}
	 	
	}
   public void 	Walk_To_Player(){
   	if(!gui_script.stopescene){
   		print(" IN FUNCTION WTP"+dead);
   	transform.LookAt(Target);
   		GetComponent<Animation>().Play("fly",PlayMode.StopAll);
  // Each call restarts the one repeating Running.
  CancelInvoke("Running");
  // Cancelling first means repeated Walk_To_Player calls keep a single Running repeat instead of
  // stacking faster movement.
  InvokeRepeating("Running",0,0.03f);}
   }
   public void 	Walk_To_Player2(){
   	print(" IN FUNCTION WTP2 up "+dead);
   		if(!gui_script.stopescene){
   		print(" IN FUNCTION WTP2"+dead);
   	transform.LookAt(Target);
   		GetComponent<Animation>().Play("fly_attack",PlayMode.StopAll);
   	InvokeRepeating("Running2",0,0.03f);
   	}
   }
   
   	public void StartFly(){
   		GetComponent<Animation>().Play("flyBegin",PlayMode.StopAll);
   	}
  public void Running(){
  if(!gui_script.stopescene)
   		transform.Translate(Vector3.forward * Time.deltaTime *0.5f);
  }
  public void Running2(){
  if(!gui_script.stopescene)
   		transform.Translate(Vector3.forward * Time.deltaTime *0.5f);
  }
  public void Attack(){
  if(!gui_script.stopescene){
  		bullet=GameObject.FindGameObjectWithTag("Bullet");
 
	 	
	 	// Between 25 and 30 units animat replays fly on the next call; under 25 that pending call
	 	// is cancelled so swing1 is not replaced.
	 	if(Distanc<30){
           Invoke("animat", 0);		 
		   if(Distanc<25)
			{

		    	GetComponent<Animation>().Play("swing1",PlayMode.StopAll);
				Dam();
				audioplay();
				CancelInvoke("animat");
		   		CancelInvoke("Running");
		   		CancelInvoke("Running2");
	   			kill1=true;	   			
	   		}       
 		}}
		 
 	}
 	 	public void animat(){
    if(!gui_script.stopescene)
 		GetComponent<Animation>().Play("fly",PlayMode.StopAll);


	}
 public void OnGUI(){
   if(!gui_script.stopescene)
 	if(kill1)
 		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), tex);
 }
public void devalue(){
 if(!gui_script.stopescene)
	DistBull=100;
}
public void Dam(){
 if(!gui_script.stopescene){
	// A delay of 0 means no strike yet: the first call only records the time, and later calls take
	// 5 health at most once every 0.2 s.
	if(delay==0)
	delay=Time.time;
		if(!(delay+0.2f<=Time.time))
		return;
		gui_script.HEALTH=gui_script.HEALTH-5;
		delay=Time.time;
 }
}

public void audioplay(){
if(!gui_script.stopescene)
	if(main_menu.soundbool){
	// Same timing with a 1 second gap: Target's sound restarts at most once a second, and is
	// stopped at once if gui_script.kill is set.
	if(adelay==0)
	adelay=Time.time;
		if(!(adelay+1<=Time.time))
		return;
			Target.GetComponent<AudioSource>().Play();
			print("nva");
		adelay=Time.time;
		if(gui_script.kill)
			Target.GetComponent<AudioSource>().Stop();
	}
}
}
