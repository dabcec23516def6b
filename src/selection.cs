/*
 * Resets the shared chicken choice on start, stores a picked value before loading LoadingScene
 * with SceneNumber 3, plays a drip sound, and loads build index 1 when Escape is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class selection : MonoBehaviour {

    // Use this for initialization
    void Start () {
        GameObject.Find("BGS").GetComponent<AudioSource>().volume = 0.3f;
        GameManager.Instance.chicken = 0;

    }
    private void Btn(int Select) {
 
        GameManager.Instance.chicken = Select;
        Debug.Log("A" + GameManager.Instance.chicken);
                LoadingScene.SceneNumber = 3;
                SceneManager.LoadScene("LoadingScene");
     }
    public void Sounds() {
        GameObject.Find("Drip").GetComponent<AudioSource>().Play();
    }
    void Update () {
		// GetKey stays true on every frame the key is held, not only the first.
		if (Input.GetKey(KeyCode.Escape))
		{      
			Application.LoadLevel(1);
		}
	}
}
