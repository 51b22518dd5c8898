/*
 * Keeps one randomly chosen clip from anims playing on this object's Animation component. Once
 * time passes that clip's length, a new index is drawn; integer Range excludes its max, so it
 * stays within 0 to anims.Length-1.
 */
using System; // required for [Serializable] attribute

using UnityEngine;

[Serializable]
public class Dra_RandomAnimPlayer : MonoBehaviour {

	public AnimationClip[] anims;
	 
	private int rnd; 
	private string animName; 
	private float time;

	public Dra_RandomAnimPlayer () {
	
	}
	 
	public void Start () {
		rnd=UnityEngine.Random.Range(0, anims.Length);
	}
	 
	public void Update () {
	
		animName=anims[rnd].name;
			time+=Time.deltaTime;
			if(!GetComponent<Animation>().IsPlaying(animName)){
				time=0;
				GetComponent<Animation>().Play(animName);
			}
		if(time>anims[rnd].length){
				rnd=UnityEngine.Random.Range(0, anims.Length);
		}
	}
}
