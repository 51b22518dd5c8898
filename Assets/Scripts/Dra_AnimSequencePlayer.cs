/*
 * Plays the anims clips in order on this object's Animation component and loops back to the first.
 * Update restarts the current clip whenever it stops, and moves next on once time exceeds that
 * clip's length.
 */
using System; // required for [Serializable] attribute

using UnityEngine;

[Serializable]
public class Dra_AnimSequencePlayer : MonoBehaviour {

	public AnimationClip[] anims;
	 
	private int next; 
	private string animName; 
	private float time;

	public Dra_AnimSequencePlayer () {
	
	}
	 
	public void Start () {
		next=0;
	}
	 
	public void Update () {
		animName=anims[next].name;
			print("name..."+anims[next].name);
			time+=Time.deltaTime;
			if(!GetComponent<Animation>().IsPlaying(animName)){
				time=0;
				GetComponent<Animation>().Play(animName);
			}
		if(time>anims[next].length){
			next++;
			if(next==anims.Length)
				next=0;
		}
	}
}
