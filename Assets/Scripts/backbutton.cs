using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class backbutton : MonoBehaviour
{
	public backbutton() {}
	
	public virtual void  Start() {}
	
	public virtual void  Update()
	{
		// Escape, which is also the Android back key, loads the scene at build index 0 and then
		// shows a large activity spinner.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(0);
			StartCoroutine(Load());
		}
	}
	
	public virtual IEnumerator  Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		// Waiting zero seconds still suspends the coroutine until a later frame.
		yield return new WaitForSeconds(0);
	}
	
	public virtual void  Main() {}
}
