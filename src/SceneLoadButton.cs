/*
 * On Start, finds the first SceneFade in the scene. On click, it fades out and loads sceneToLoad
 * through that fader, or loads the scene directly when no fader exists.
 */
using UnityEngine;

//A very simple script example that Loads a scene when the GameObject it is attached to is clicked
//When scene loads, the new scene will FadeIn automatically

public class SceneLoadButton : MonoBehaviour {
	
	public string sceneToLoad;
	public SceneFade fader;
	
	void Start () {
		// Replaces any fader set in the inspector whenever at least one SceneFade exists.
		SceneFade[] tempFader = (SceneFade[]) FindObjectsOfType(typeof(SceneFade));
		if ( tempFader.Length>0 )
			fader = tempFader[0];
	}
	
	void Update () {
	}
	
	//when clicked, do the screen faderOut then load the new scene. The scene will FadeIn when it is loaded

	void OnMouseDown()
	{
		if (fader)
			fader.FadeOutAndLoad(sceneToLoad);
		else
			Application.LoadLevel(sceneToLoad);
	}
	
	void loadInv()
	{
		Application.LoadLevel(sceneToLoad);
	}
}
