using UnityEngine;
using DG.Tweening;
public class EatRect : MonoBehaviour
{
    public float xay;
    public float yay;
    int bites = 0;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {

    }
    public void AddMask(float x, float y)
    {

        xay = x;
        yay = y;
        // Only bites inside this rectangle place a mask and are counted; positions outside are
        // just stored above.
        if (x > -4 && x < 4 && y < 2.5f && y > -3.06f)
        {
            bites++;
            GameObject clone;
            clone = Instantiate(GameObject.Find("DepthMask"), new Vector3(x, y, 0), Quaternion.identity);
            clone.transform.parent = GameObject.Find("Container").transform;
            // Equality makes the end-of-round animation run once, on the tenth counted bite; later
            // bites raise the count without replaying it.
            if (bites == 10)
            {
                GameObject.Find("Home").transform.DOMoveY(1.25f, 2f).SetEase(Ease.InOutBack).SetDelay(0.2f);
                GameObject.Find("Reply").transform.DOMoveY(1.25f, 2f).SetEase(Ease.InOutBack).SetDelay(0.5f);
                GameObject.Find("Rate").transform.DOMoveY(1.25f, 2f).SetEase(Ease.InOutBack).SetDelay(0.8f);
                GameObject.Find("EatAgain").transform.DOScale(new Vector3(0.4f, 0.4f, 1), 2).SetDelay(1.2f).SetEase(Ease.InOutBack);
                GameObject.Find("Wapis").transform.DOMoveY(1.76f, 2f).SetEase(Ease.InOutBack).SetDelay(1f);
            }
        }


    }

    // Update is called once per frame
    void Update()
    {

    }
}
