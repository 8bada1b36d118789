/*
 * Keeps the last instance to run Awake for Instance(). LoadLevel starts an async load only if that
 * level is not already loaded and no earlier load is still running.
 */
using UnityEngine;

public class MessageReceiver : MonoBehaviour {
	
	static MessageReceiver messageReceiver;

	AsyncOperation ao;
	
	void Awake () 
	{
		messageReceiver = this;
	}
	
	void LoadLevel (string levelName) {
		if (Application.loadedLevelName!=levelName) {
			if (ao==null || ao.isDone) {
				ao = Application.LoadLevelAsync(levelName);
			}
		}
	}
	
	public static MessageReceiver Instance()
	{
		return messageReceiver;
	}

}
