/*
 * Runs a scene where four public handlers each mark one category as chosen, swap a sprite to the
 * numbered variant, play particles and sounds, and tween an object into place. Update watches the
 * four flags and, once all are set, slides Next in and clears them. next then destroys the
 * selection UI, adds EatRect and EatScript to bg1 and shows click. Selection switches which of
 * four panels is visible and scrolls P, and the other methods load scenes or open a store search.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class finalscript : MonoBehaviour {

	/// <summary>
	/// Selection indexes entries 0 to 3, so the array needs at least four panels.
	/// </summary>
	public GameObject[]  Paneellss ;
	public GameObject click;
	bool fruitsChosen;
	bool sauceChosen;
	bool dishChosen;
	bool juiceChosen; 

	// Use this for initialization
	void Start () {
		fruitsChosen=false;
		sauceChosen=false;
		dishChosen=false;
		juiceChosen=false;
		// The sprite name is built from the shared chicken value, so a value of 3 selects
		// ChickenF3.
		GameObject.Find("chicken").GetComponent<tk2dSprite>().SetSprite("ChickenF"+GameManager.Instance.chicken);
	
	}

	IEnumerator  AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
	{
		yield return new WaitForSeconds(0.5f);
		print("L");
		var t = 0.0f;
		while(t < 1.0f)
		{
			// Progress grows by frame time over duration, so with a duration of 2 the loop ends
			// after about two seconds; Lerp clamps t, so the last frame lands exactly on
			// endPosition.
			t += Time.deltaTime / duration;
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
			scrollRect.verticalNormalizedPosition= Mathf.Lerp(startPosition, endPosition, t);

			yield return null;
		}
	}

	void Selection(int Select)
	{
		// A value outside 1 to 4 changes no panel but still starts the scroll below.
		if(Select==1)
		{
			Paneellss[0].SetActive(true);
				Paneellss[1].SetActive(false);
				Paneellss[2].SetActive(false);
				Paneellss[3].SetActive(false);

		}
		if(Select==2)
		{
			Paneellss[0].SetActive(false);
			Paneellss[1].SetActive(true);
			Paneellss[2].SetActive(false);
			Paneellss[3].SetActive(false);

		}
		if(Select==3)
		{
			Paneellss[0].SetActive(false);
			Paneellss[1].SetActive(false);
			Paneellss[2].SetActive(true);
			Paneellss[3].SetActive(false);

		}
		
		if(Select==4)
		{
			Paneellss[0].SetActive(false);
			Paneellss[1].SetActive(false);
			Paneellss[2].SetActive(false);
			Paneellss[3].SetActive(true);

		}
		// Each call starts another coroutine without stopping earlier ones, so overlapping scrolls
		// write the position together.
		StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(),1f,0f,2f));

	}
	public void FRUITSS(int select)
	{
		fruitsChosen=true;
		GameObject.Find("FP").GetComponent<ParticleSystem>().Play();
		GameObject.Find("FP").GetComponent<AudioSource>().Play();
		GameObject.Find("10").GetComponent<AudioSource>().Play();
		GameObject.Find("fruits").GetComponent<tk2dSprite>().SetSprite("fruits_"+select);
		GameObject.Find("FruitsPlate").transform.DOMove(new Vector2(1.99f, -1.67f),2f).SetEase(Ease.InOutBack);

	}

	public void Sauces(int select)
	{
		sauceChosen=true;
		GameObject.Find("SP").GetComponent<ParticleSystem>().Play();
		GameObject.Find("SP").GetComponent<AudioSource>().Play();
		GameObject.Find("10").GetComponent<AudioSource>().Play();
		GameObject.Find("sauce").GetComponent<tk2dSprite>().SetSprite("sauce_"+select);		
		
		GameObject.Find("SaucceBowl").transform.DOMove(new Vector3(2.66f, -0.86f, -6),2f).SetEase(Ease.InOutBack);
	}

	public void extradishess(int select)
	{
		dishChosen=true;
		GameObject.Find("DP").GetComponent<ParticleSystem>().Play();
		GameObject.Find("DP").GetComponent<AudioSource>().Play();
		GameObject.Find("10").GetComponent<AudioSource>().Play();
		GameObject.Find("Dish").GetComponent<tk2dSprite>().SetSprite("sidedishes_"+select);
		
		GameObject.Find("Dish").transform.DOMove(new Vector2(3.9f, -1.29f),2f).SetEase(Ease.InOutBack);

	}
	public void Juicess(int select)
	{
		juiceChosen=true;
		GameObject.Find("JP").GetComponent<ParticleSystem>().Play();
		GameObject.Find("JP").GetComponent<AudioSource>().Play();
		GameObject.Find("11").GetComponent<AudioSource>().Play();
		GameObject.Find("Drink").GetComponent<tk2dSprite>().SetSprite("Drink"+select);
		
		GameObject.Find("Glass").transform.DOMove(new Vector2(-2.6f, 0f),2f).SetEase(Ease.InOutBack);
		
	}

	void next()
	{
	
		Destroy(GameObject.Find("Canvas"));
		Destroy(GameObject.Find("Next"));
		Destroy(GameObject.Find("juicebtn"));
		Destroy(GameObject.Find("fruitsbtn"));
		Destroy(GameObject.Find("sidedihbtn"));
		Destroy(GameObject.Find("saucebtn"));



		GameObject.Find("Text").transform.DOMoveY(2.48f,2f).SetEase(Ease.InOutBack);
		GameObject.Find("TP").GetComponent<AudioSource>().Play();
		GameObject.Find("TP").GetComponent<ParticleSystem>().Play();
		GameObject.Find("bg1").AddComponent<EatRect>();
		GameObject.Find("bg1").AddComponent<EatScript>();
		click.SetActive(true);
	}
	
	void H()
	{
		Application.LoadLevel(1);
	}
	void R()
	{
		Application.LoadLevel(2);
	}
	void RA()
	{
		Application.OpenURL("https://play.google.com/store/search?q=" + Application.identifier);
	}
	void Re()
	{
		
		// Destroy takes effect at the end of the frame, so childCount stays fixed during the loop
		// and every child is reached.
		for(int i=0; i<GameObject.Find("Container").transform.childCount; i++)
		{
			
			Destroy(GameObject.Find("Container").transform.GetChild(i).gameObject);
			
		}
		GameObject.Find ("sound").GetComponent<AudioSource>().Play ();
	
	}
	void back()
	{
		Application.LoadLevel(2);
	}


	// Update is called once per frame
	void Update () {
	
		// Clearing the flags right after makes this tween start once per full set; a later choice
		// sets only its own flag again.
		if(fruitsChosen && sauceChosen && dishChosen && juiceChosen)
		{
			GameObject.Find("Next").transform.DOMoveX(4.1f,3f).SetEase(Ease.InOutBack);		
			fruitsChosen=false;sauceChosen=false;dishChosen=false;juiceChosen=false;
		}

		// GetKey is true on every frame the key is held, so the load can be requested on several
		// frames.
		if (Input.GetKey(KeyCode.Escape)) {
					Application.LoadLevel (2);
				}
	}
}
