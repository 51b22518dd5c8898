using UnityEngine;
using System;

[Serializable]
public class b : MonoBehaviour{
	public Texture play;
	public Texture gameover;
	public Texture home;
	
	public bool st1;
	public System.Object windowRect;
	public void Start(){
				// The window appears only after st sets st1.
				Invoke("st",0);
		}
	public void Update(){
		}
	public void OnGUI(){
		if(st1){
		// Full-screen window with id 0; DoWindow draws the buttons as fractions of Screen, so at
		// 1000x800 the play button sits at (350, 600) and is 250x200.
		windowRect=GUI.Window(0,new Rect(0, 0, Screen.width, Screen.height),DoWindow,"");
		      print("1");
		}

	}
	public void DoWindow(int windowID){
			if (GUI.Button(new Rect(Screen.width*0.35f, Screen.height*0.75f, Screen.width*0.25f, Screen.height*0.25f),play,String.Empty)){
			
				print("button 1 pressed");
		}
		if(GUI.Button(new Rect(Screen.width*0.05f, Screen.height*0.65f, Screen.width*0.25f, Screen.height*0.25f),home,String.Empty)){
		 print("button2 preesed");
		}
		if(GUI.Button(new Rect(Screen.width-Screen.width*0.75f, Screen.height-Screen.height*0.75f, Screen.width-Screen.width/2, Screen.height-Screen.height/2),gameover,String.Empty)){
		
		}
		}
	public void st(){
		st1=true;
		}
}
