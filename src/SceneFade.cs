/*
 * Fades the view through a quad created as a child of the camera just past the near clip plane,
 * using a material loaded from Resources. Start fades the quad to clear and then hides it. FadeOut
 * fades to opaque. FadeOutAndLoad fades to opaque and loads a scene by name or index when iTween
 * calls back.
 */
using UnityEngine;

public class SceneFade : MonoBehaviour {
	
	GameObject curtain;
	string newScene;
	int newSceneNum;
	
	//fadeInTime on start
	public float fadeInTime = 1;
	//fadeOuttime on start
	public float fadeOutTime = 1;
	
	public Camera cam;
	
	void Awake () 
	{
		if(!cam) cam = Camera.main;
		
		//a quad placed in front of the camera that fades to the target color
		curtain = GameObject.CreatePrimitive(PrimitiveType.Quad);
		curtain.transform.parent = cam.transform;
		curtain.layer = cam.gameObject.layer;
		curtain.transform.localScale = Vector3.one*2;
		curtain.name = "FaderPlane";
		
		curtain.transform.localRotation = Quaternion.Euler( new Vector3(-90,0,0));
		curtain.transform.localPosition = new Vector3(0,0,cam.nearClipPlane+0.001f);
		
		curtain.renderer.material = Resources.Load("Materials/Other/FaderMaterial") as Material;
	}
	
	// Use this for initialization
	void Start () 
	{
		enabled = false;
		FadeIn();
	}
	
	void Disable()
	{
		// With the collider off, raycasts and clicks reach the objects behind the curtain. The
		// fade-out methods turn it back on, which blocks input while fading.
		curtain.collider.enabled = false;
		curtain.renderer.enabled = false;
		enabled = false;
	}
	
	public void FadeOut()
	{
		//Fade to black
		curtain.collider.enabled = true;
		curtain.renderer.enabled = true;
		enabled = true;
		iTween.FadeTo(curtain,1,fadeOutTime);
	}
	
	public void FadeIn()
	{
		//Fade to clear
		iTween.FadeTo(curtain,0,fadeInTime);
		// The extra 0.1 s lets the fade finish before the curtain is hidden. For example,
		// fadeInTime 1 hides it at 1.1 s.
		Invoke("Disable", fadeInTime+0.1f);
	}
	
	public void FadeOutAndLoad( string sceneName )
	{
		curtain.collider.enabled = true;
		curtain.renderer.enabled = true;
		newScene = sceneName;
		// iTween calls LoadScene on this object once the alpha reaches 1. newScene is therefore
		// set before the tween starts.
		iTween.FadeTo(curtain, iTween.Hash("amount",1f, "time",fadeOutTime, "oncompletetarget",gameObject, "oncomplete","LoadScene"));
	}
	
	public void FadeOutAndLoad( int sceneNum )
	{
		curtain.collider.enabled = true;
		curtain.renderer.enabled = true;
		newSceneNum = sceneNum;
		iTween.FadeTo(curtain, iTween.Hash("amount",1f, "time",fadeOutTime, "oncompletetarget",gameObject, "oncomplete","LoadSceneByNum"));
	}
	
	void LoadScene()
	{
		Application.LoadLevel(newScene);
	}
	
	void LoadSceneByNum()
	{
		Application.LoadLevel(newSceneNum);
	}
}
