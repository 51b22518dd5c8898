using System; // required for [Serializable] attribute

using UnityEngine;

[Serializable]
public class Dra_RandomAnimPlayer : MonoBehaviour {

	public AnimationClip[] anims;
	 
	private float rnd; 
	private string animName; 
	private float time;

	public Dra_RandomAnimPlayer () {
	
	}
	 
	public void Start () {
		// With int arguments Random.Range excludes the maximum, so the index stays between 0 and
		// anims.Length - 1.
		rnd=Mathf.Round(UnityEngine.Random.Range(0, anims.Length));
	}
	 
	public void Update () {
	
		animName=anims[(int)rnd].name;
			time+=Time.deltaTime;
			if(!GetComponent<Animation>().IsPlaying(animName)){
				time=0;
				GetComponent<Animation>().Play(animName);
			}
		if(time>anims[(int)rnd].length){
				// Picks again after the current clip's length; the same clip can be picked twice
				// in a row.
				rnd=Mathf.Round(UnityEngine.Random.Range(0, anims.Length));
		}
	}
}
