/*
 * Drives an enemy that walks toward Target, bites it when close, and dies after ten Bullet hits.
 * Update truncates the distance to Target to an int, plays walk within 100 units and calls Attack
 * every frame. A first hit, or a bullet closer than 10 units, starts a run: Walk_To_Player or
 * Walk_To_Player2 shifts x at random and repeats a forward step every 0.03 s. Every step checks
 * gui_script.stopescene first, and health and score are shared through gui_script.
 */
using UnityEngine;
using System;

[Serializable]
public class carnotaurus : MonoBehaviour {
	public int count;
	public Transform Target;
	public int Distanc;
	public Texture tex;
	public bool kill1;
	public int DistBull;
	public GameObject bullet;
	public bool dead;
	public int i;
	public bool Active;
	public float delay;
	public float adelay;

	public void Start () {
	DistBull=100;
	dead=false;
	if(!gui_script.stopescene)
		InvokeRepeating("devalue",0,0.02f);
	}

	public void Update () {

	if(dead){
		transform.LookAt(Target);
		// The chase point lies 22 units past Target along z; for example, Target at z = 0 gives a
		// point at z = 22, and MoveTowards covers at most 15 units per second without
		// overshooting.
		Vector3 chasePoint = new Vector3(Target.position.x, Target.position.y, Target.position.z+22);
		transform.position = Vector3.MoveTowards(transform.position, chasePoint, Time.deltaTime * 15);
		}
		if(!gui_script.stopescene&&count<10){
		Distanc=(int)Vector3.Distance(Target.position,transform.position);
		
		if(Distanc<=100)
			RandomWalk();
		Attack();
		if(bullet)
			DistBull=(int)Vector3.Distance(bullet.transform.position,transform.position);
		if(DistBull<10&&!dead&&!Active){
		// Active stays set, so this switch to Walk_To_Player2 happens once.
		Active=true;
		CancelInvoke("Running");
			CancelInvoke("Walk_To_Player");
		Invoke("Walk_To_Player2",2);
			print("dead");
			dead=true;
			
		}
		}
	}
	 public void OnCollisionEnter(Collision collision){
	 	
	 	if(!gui_script.stopescene)
   			if(collision.gameObject.tag=="Bullet"){
   				count++;
   				print(count+"=Count");
   				Destroy(collision.gameObject);
   				// The first hit starts the run and a later one at ten hits ends it; count is never
   				// reset, and once it reaches 10 Update's count<10 test stops Attack.
   				if(count==1){
   					dead=true;
   					CancelInvoke("Walk_To_Player2");
   					CancelInvoke("Running2");
   					GetComponent<Animation>().Play("run",PlayMode.StopAll);
	 				Invoke("Walk_To_Player",1);
	 			}				
	 		else if(count==10){
	 			dead=false;
	 			gui_script.currentscore=gui_script.currentscore+1;
	 			CancelInvoke("Attack");
	 			CancelInvoke("Running");
	 			CancelInvoke("Walk_To_Player");
	 			CancelInvoke("Walk_To_Player2");
	 			CancelInvoke("Running2");
	 			GetComponent<Animation>().Play("die",PlayMode.StopAll);
	 			Destroy(gameObject,4);
	 		}
	 	}
	 	
	}
  public void 	RandomWalk(){
  	if(!gui_script.stopescene){
  		transform.LookAt(Target); 
  		GetComponent<Animation>().Play("walk",PlayMode.StopAll);}
  }
    public void 	Walk_To_Player(){
   	if(!gui_script.stopescene){
   	transform.LookAt(Target);
   		// The cast truncates toward zero, so -3.7 becomes -3; the sideways step is at most 10
   		// units either way.
   		i=(int)UnityEngine.Random.Range(-10f,10f);
   		Vector3 pos=transform.position;
   		pos.x=transform.position.x+i;
   		transform.position=pos;
   		GetComponent<Animation>().Play("run",PlayMode.StopAll);
   	InvokeRepeating("Running",0,0.03f);
   	}
  }
   public void 	Walk_To_Player2(){
   	if(!gui_script.stopescene){
   	transform.LookAt(Target);
   	i=(int)UnityEngine.Random.Range(-10f,10f);
   		Vector3 pos=transform.position;
   		pos.x=transform.position.x+i;
   		transform.position=pos;
   		GetComponent<Animation>().Play("run",PlayMode.StopAll);
   	InvokeRepeating("Running2",0,0.03f);
   	}
   }
   
  public void Running(){
  	if(!gui_script.stopescene)
   		transform.Translate(Vector3.forward * Time.deltaTime *5);
  }
  public void Running2(){
  	if(!gui_script.stopescene)
   		transform.Translate(Vector3.forward * Time.deltaTime *5);
  }
  public void Attack(){
  if(!gui_script.stopescene){
  		bullet=GameObject.FindGameObjectWithTag("Bullet");
  		
 
	 	
	 	// Between 25 and 30 units, animat plays run on the next call; under 25 it is cancelled so
	 	// bite is not replaced, and the running repeats stop.
	 	if(Distanc<30){
           Invoke("animat", 0);
		   if(Distanc<25)
			{
				GetComponent<Animation>().Play("bite",PlayMode.StopAll);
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
			GetComponent<Animation>().Play("run",PlayMode.StopAll);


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
	// A delay of 0 means no bite yet. The first bite at t = 3.0 only records the time; calls from
	// t = 3.2 take 5 health and reset delay, so damage lands at most every 0.2 s.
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
		// The same timing as Dam with a 1 second gap, so Target's sound restarts at most once a
		// second while sound is on.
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
