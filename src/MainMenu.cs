/*
 * Sets the audio on the object named BGS to full volume and starts it unless it is already
 * playing, loads the next scene or opens a web page on request, and quits on Escape.
 */
using UnityEngine;
public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.Find("BGS").GetComponent<AudioSource>().volume =1f;
		if(!GameObject.Find("BGS").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("BGS").GetComponent<AudioSource>().Play();
		}
	}
	
	void next()
	{
		
		Application.LoadLevel(Application.loadedLevel +1);
	}

	void P()
	{
		
		Application.OpenURL("http://privacy-pages.example/p/privacy.html");
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Escape)) {
					Application.Quit ();
				}
	}
}
