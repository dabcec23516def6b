using UnityEngine;
public class LoadingScene : MonoBehaviour {

	// The scene to open next; 1, the main menu, when the game starts.
	public static int SceneNumber = 1;

	void Start () {
		Application.LoadLevel(SceneNumber);
	}
}
