// Stand-in for 2D Toolkit (tk2dSprite, tk2dButton): not the library, only what the game's scripts and scenes use.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public string sprite;
    public void SetSprite(string name) { sprite = name; Debug.Log(this.name + ": sprite " + name); }
    public override string ToString() { return base.ToString() + " sprite " + sprite; }
}

// Sends messageName to targetObject when its object is pressed and released.
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
    void OnMouseUp() { targetObject.SendMessage(messageName); }
}
