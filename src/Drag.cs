/*
 * Lets the player drag a scene object with the mouse and, when certain named ingredients are
 * released over the object named Bowl, plays a scripted pouring sequence with DOTween. OnMouseDown
 * records the grab offset and start position, and OnMouseDrag moves the object and tests it
 * against the Bowl renderer's bounds. On a hit, the component removes itself and tweens the
 * ingredient into a pour. The tweens' completion callbacks form one chain: sauce, then brown
 * sugar, salt, pepper and finally the plate, each step playing effects and enabling the next
 * ingredient's collider and Animator. OnMouseUp snaps an undropped object back to its start
 * position.
 */
using DG.Tweening;
using UnityEngine;
using System;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{

    /// <summary>
    /// Only its z is read, and it serves as the depth passed to ScreenToWorldPoint.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at grab time, re-added while dragging so
    /// the grab point stays under the cursor.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Position at mouse-down, restored by OnMouseUp when the drag ends without a drop.
    /// </summary>
    private Vector3 DefaultPosition;

    /// <summary>
    /// Each event is raised after this component's own handling, and only when something has
    /// subscribed.
    /// </summary>
    public event Action ActionDownEvent;

    public event Action ActionMoveEvent;

    public event Action ActionUpEvent;
       
    void OnMouseDown()
    {
        // Example: object at (1,2) grabbed with the cursor at world (0.5,2.5) gives offset
        // (0.5,-0.5), so the object keeps its position relative to the pointer.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        DefaultPosition = gameObject.transform.position;

       
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
       
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // The object follows the cursor before the bowl test, so the test uses the same point the
        // player sees.
        transform.position = curPosition;
        if (gameObject.transform.name == "bbq_sauce")
        {
            // Each ingredient branch uses strict comparisons against the Bowl renderer's world
            // bounds, so a point exactly on an edge counts as outside.
            if (curPosition.x > GameObject.Find("Bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("Bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("Bowl").GetComponent<Renderer>().bounds.min.y)
                    {

                        if (curPosition.y < GameObject.Find("Bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            // Destroy takes effect at the end of the frame, so the rest of this
                            // method, including ActionMoveEvent, still runs. Once the component is
                            // gone, OnMouseUp no longer fires, so the pour tween is not undone by
                            // the snap back to DefaultPosition.
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(transform.gameObject.GetComponent<Animator>());
                            // The Vector2 converts to a Vector3 with z of 0, so the tween also
                            // moves the object to depth 0.
                            GameObject.Find("bbq_sauce").transform.DOMove(new Vector2(-1.87f, 0.73f), 0.5f);
                            // saucedone runs when the 0.5 s tilt ends and starts the rest of the
                            // chain.
                            GameObject.Find("bbq_sauce").transform.DORotate(new Vector3(0, 0, 100), 0.5f, RotateMode.Fast).OnComplete(saucedone);
                        }
                    }
                }
            }
        }
            if (gameObject.transform.name == "BrownSugarBowl")
        {
            if (curPosition.x > GameObject.Find("Bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("Bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("Bowl").GetComponent<Renderer>().bounds.min.y)
                    {

                        if (curPosition.y < GameObject.Find("Bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(transform.gameObject.GetComponent<Animator>());
                            GameObject.Find("BrownSugarBowl").transform.DOMove(new Vector2(-2.85f, 0.73f), 0.5f);
                            // BrownSugardone continues the chain after the 0.5 s tilt.
                            GameObject.Find("BrownSugarBowl").transform.DORotate(new Vector3(0, 0, 100), 0.5f, RotateMode.Fast).OnComplete(BrownSugardone);
                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "salt")
        {
            if (curPosition.x > GameObject.Find("Bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("Bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("Bowl").GetComponent<Renderer>().bounds.min.y)
                    {

                        if (curPosition.y < GameObject.Find("Bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(transform.gameObject.GetComponent<Animator>());
                            GameObject.Find("salt").transform.DOMove(new Vector2(-2.96f, 0.93f), 0.5f);
                            // Turning by 180 degrees holds the shaker upside down for the shaking
                            // that follows.
                            GameObject.Find("salt").transform.DORotate(new Vector3(0, 0, 180), 0.5f, RotateMode.Fast);
                            // The seven DOMoveY tweens alternate y between 0.63 and 0.93 at delays
                            // from 0.5 s to 3.3 s, giving a shake that ends at about 3.6 s.
                            // saltdone fires when the first drop completes at 0.8 s.
                            GameObject.Find("salt").transform.DOMoveY(0.63f, 0.3f).SetDelay(0.5f).SetEase(Ease.OutBounce).OnComplete(saltdone);
                            GameObject.Find("salt").transform.DOMoveY(0.93f, 0.3f).SetDelay(0.9f);
                            GameObject.Find("salt").transform.DOMoveY(0.63f, 0.2f).SetDelay(1.3f).SetEase(Ease.OutBounce);
                            GameObject.Find("salt").transform.DOMoveY(0.93f, 0.3f).SetDelay(1.8f);
                            GameObject.Find("salt").transform.DOMoveY(0.63f, 0.3f).SetDelay(2.2f).SetEase(Ease.OutBounce);
                            GameObject.Find("salt").transform.DOMoveY(0.93f, 0.3f).SetDelay(2.8f);
                            GameObject.Find("salt").transform.DOMoveY(0.63f, 0.3f).SetDelay(3.3f).SetEase(Ease.OutBounce);
                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "Peper")
        {
            if (curPosition.x > GameObject.Find("Bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("Bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("Bowl").GetComponent<Renderer>().bounds.min.y)
                    {

                        if (curPosition.y < GameObject.Find("Bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(transform.gameObject.GetComponent<Animator>());
                            // Uses the same pour position and shake timings as the salt branch,
                            // with Peperdone on the first drop.
                            GameObject.Find("Peper").transform.DOMove(new Vector2(-2.96f, 0.93f), 0.5f);
                            GameObject.Find("Peper").transform.DORotate(new Vector3(0, 0, 180), 0.5f, RotateMode.Fast);
                            GameObject.Find("Peper").transform.DOMoveY(0.63f, 0.3f).SetDelay(0.5f).SetEase(Ease.OutBounce).OnComplete(Peperdone);
                            GameObject.Find("Peper").transform.DOMoveY(0.93f, 0.3f).SetDelay(0.9f);
                            GameObject.Find("Peper").transform.DOMoveY(0.63f, 0.2f).SetDelay(1.3f).SetEase(Ease.OutBounce);
                            GameObject.Find("Peper").transform.DOMoveY(0.93f, 0.3f).SetDelay(1.8f);
                            GameObject.Find("Peper").transform.DOMoveY(0.63f, 0.3f).SetDelay(2.2f).SetEase(Ease.OutBounce);
                            GameObject.Find("Peper").transform.DOMoveY(0.93f, 0.3f).SetDelay(2.8f);
                            GameObject.Find("Peper").transform.DOMoveY(0.63f, 0.3f).SetDelay(3.3f).SetEase(Ease.OutBounce);

                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "Chicken")
        {
            if (curPosition.x > GameObject.Find("Bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("Bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("Bowl").GetComponent<Renderer>().bounds.min.y)
                    {

                        if (curPosition.y < GameObject.Find("Bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(transform.gameObject.GetComponent<Animator>());
                            // After the 0.5 s move, chickenbuttonenable turns the chicken into a
                            // button.
                            GameObject.Find("Chicken").transform.DOMove(new Vector2(-2.98f, -0.67f), 0.5f).OnComplete(chickenbuttonenable);
                            // Reparenting happens right after the move tween starts. The tween
                            // keeps driving the world position.
                            GameObject.Find("Chicken").transform.parent = GameObject.Find("GameObject").transform;
                            // Slides the plate off to x = 8 after 1 s. Platemove later brings it
                            // back.
                            GameObject.Find("chicken-plate").transform.DOMoveX(8f, 1f).SetDelay(1f);
                        }
                    }
                }
            }
        }
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }
    /// <summary>
    /// Plays the particle and sound on glitter2. Each step that hands control to the next
    /// ingredient calls it.
    /// </summary>
    void PlayGlitter()
    {
        GameObject.Find("glitter2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("glitter2").GetComponent<AudioSource>().Play();

    }
    void chickenbuttonenable()
    {
        // A zero-length DOScale sets the hand's scale to 0.8 at once.
        GameObject.Find("hand").transform.DOScale(new Vector2(0.8f, 0.8f), 0f);
        GameObject.Find("Chicken").GetComponent<tk2dButton>().enabled = true;
    }
    void Platemove ()
    {
        // Returns the plate from x = 8 to x = 2.82 over 1 s.
        GameObject.Find("chicken-plate").transform.DOMoveX(2.82f, 1f);
    }
    void Peperdone()
    {
        GameObject.Find("PartPeper").GetComponent<ParticleSystem>().Play();
        GameObject.Find("PartPeper").GetComponent<AudioSource>().Play();
        // When the pepper has left, Platemove brings the chicken plate back in.
        // PlayGlitter marks the moment the pepper starts leaving.
        GameObject.Find("Peper").transform.DOMoveX(8f, 0.5f).SetDelay(3.3f).SetEase(Ease.OutBounce).OnComplete(Platemove).OnStart(PlayGlitter);
    }


    /// <summary>
    /// The exit delay counts from this call at about 0.8 s, so the slide-out starts near 4.1 s,
    /// after the last shake ends. Its OnStart enables the pepper.
    /// </summary>
    void saltdone()
    {
        GameObject.Find("PartSalt").GetComponent<ParticleSystem>().Play();
        GameObject.Find("PartSalt").GetComponent<AudioSource>().Play();
        GameObject.Find("salt").transform.DOMoveX(8f, 0.5f).SetDelay(3.3f).SetEase(Ease.OutBounce).OnStart(peperenable);
    }
    void peperenable ()
    {
        PlayGlitter();
        // Enabling the collider lets the pepper receive mouse events, and enabling the Animator
        // starts its animation. Every enabling step in the chain uses this pair.
        GameObject.Find("Peper").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("Peper").GetComponent<Animator>().enabled = true;
    }
    void BrownSugardone()
    {
        GameObject.Find("ParticleF").GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParticleF").GetComponent<AudioSource>().Play();
        // Shrinks brown_sugar to zero scale over 3 s while BS fades to alpha 0.7, both after 0.5
        // s.
        GameObject.Find("brown_sugar").transform.DOScale(new Vector2(0, 0), 3f).SetDelay(0.5f);
        GameObject.Find("brown_sugar").transform.DOScale(new Vector2(0, 0), 3f).SetDelay(0.5f);
        GameObject.Find("BS").GetComponent<SpriteRenderer>().DOFade(0.7f, 3f).SetDelay(0.5f);
        // The bowl leaves after 3 s, and its OnStart hands control to the salt.
        GameObject.Find("BrownSugarBowl").transform.DOMoveX(8f, 0.5f).SetDelay(3f).OnStart(Saltenble);

    }
    void Saltenble()
    {
        PlayGlitter();
        GameObject.Find("salt").GetComponent<Animator>().enabled = true;
        GameObject.Find("salt").GetComponent<BoxCollider>().enabled = true;
    }
    void saucedone()
    {
        GameObject.Find("M").GetComponent<ParticleSystem>().Play();
        GameObject.Find("M").GetComponent<AudioSource>().Play();
        // blackliq grows to unit scale over 3 s, starting 0.5 s in.
        GameObject.Find("blackliq").transform.DOScale(new Vector2(1,1), 3f).SetDelay(0.5f);
        // The sauce slides to x = 8 after 3 s, and the brown sugar becomes draggable as that slide
        // begins.
        GameObject.Find("bbq_sauce").transform.DOMoveX(8f, 0.5f).SetDelay(3f).OnStart(brownsugarenable);
    }
    void brownsugarenable()
    {
        PlayGlitter();
        // Pauses the sauce's sound as the next ingredient takes over.
        GameObject.Find("M").GetComponent<AudioSource>().Pause();
        GameObject.Find("BrownSugarBowl").GetComponent<Animator>().enabled = true;
        GameObject.Find("BrownSugarBowl").GetComponent<BoxCollider>().enabled = true;

    }
    void OnMouseUp()
    {
        Cursor.visible = true;
        // Snaps back only while this component still exists, so a completed drop is never undone.
        gameObject.transform.position = DefaultPosition;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
    }
