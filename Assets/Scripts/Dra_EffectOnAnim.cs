/*
 * Spawns thisEffect at here, parented to it, when the onThisAnim clip is playing and no spawn is
 * pending. played then blocks spawns until time, counted from the spawn, reaches the clip's
 * length, so a clip still playing after that spawns again.
 */
using System; // required for [Serializable] attribute

using UnityEngine;

[Serializable]
public class Dra_EffectOnAnim : MonoBehaviour {

	public AnimationClip onThisAnim;
	public GameObject thisEffect;
	public GameObject here;
	 
	private string animName; 
	private float time;
	private bool played;

	public Dra_EffectOnAnim () {
	
	}
	 
	public void Start () {
	}
	 
	public void Update () {
		animName=onThisAnim.name;
		if(GetComponent<Animation>().IsPlaying(animName)&&!played){
			time=0;
			played=true;
			var eff=Instantiate(thisEffect,here.transform.position,here.transform.rotation);
			eff.transform.parent=here.transform;
		
		}
		if(time<onThisAnim.length)
				time+=Time.deltaTime;
			else{
		
				played=false;
				
			}
	}
}
