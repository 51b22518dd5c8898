/*
 * Loads four sound clips from Resources at Start, and on the first Update schedules animation to
 * run at once and then every 7 seconds. animation only acts on an object named "Wolf", playing the
 * howl clip once with a one-shot of the wolf sound.
 */
using UnityEngine;
using System;

[Serializable]
public class animation_script : MonoBehaviour {
	public AudioClip stagsound;
	public AudioClip elephantsound;
	public AudioClip wolfsound;
	public AudioClip loindsound;
	public bool start=false;
	public string ObjName;
	// Use this for initialization
	public void Start () {
		elephantsound=Resources.Load("sounds/Elephant Sounds[via torchbrowser.com]") as AudioClip;
		wolfsound=Resources.Load("sounds/Wolf #1") as AudioClip;
		loindsound=Resources.Load("sounds/Lion Roaring #1") as AudioClip;
		stagsound=Resources.Load("sounds/Red_stag_roar-Sample_Recorder_-2004708707") as AudioClip;
		ObjName=gameObject.name;
		
		}

	// Update is called once per frame
	public void Update () {
		// start is flipped here so the repeat is scheduled a single time; clearing it again would
		// add another repeating call.
		if(!start){
			start=!start;
			InvokeRepeating("animation",0,7);
		}
	}
	
	public void animation () {
		// wolf animation
		if(ObjName.Equals("Wolf")){
			print("wolf...........");
		transform.GetComponent<Animation>().Play("howl");
		transform.GetComponent<Animation>().wrapMode = WrapMode.Once;
		GetComponent<AudioSource>().PlayOneShot(wolfsound);
		}
	}
}
