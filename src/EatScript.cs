using UnityEngine;
public class EatScript : MonoBehaviour {

	// A press on the plate takes a bite where it lands.
	void OnMouseDown () {
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		GetComponent<EatRect>().AddMask(point.x, point.y);
	}
}
