/*
 * Pulses this object's UITexture alpha between 1 and 0.5 with a looping ping-pong LeanTween,
 * starting in Start and running until StopPulse.
 */
using UnityEngine;
using System.Collections;

public class PulseIcon : MonoBehaviour
{
    UITexture mySprite;
    int tweenID;
    System.Collections.Hashtable leanTweenHash_pulse;
    // Use this for initialization
    void Awake()
    {
        mySprite = GetComponent<UITexture>();
    }


    void Start()
    {
        Pulse();
    }

    public void SetSpriteAlpha(float f)
    {
        mySprite.alpha = f;
    }
    public void AnimationCompletion() { }

    public void Pulse()
    {
        mySprite.enabled = true;
        // Cancelling the stored id first stops repeated Pulse calls from stacking tweens on this
        // object.
        LeanTween.cancel(this.gameObject, tweenID);
        tweenID = LeanTween.value(this.gameObject, SetSpriteAlpha, 1f, .5f, 1f).setEase(LeanTweenType.easeInOutSine).setOnComplete(AnimationCompletion).setLoopType(LeanTweenType.pingPong).id;
    }

    public void StopPulse()
    {


        LeanTween.cancel(this.gameObject, tweenID);
        // The alpha stays wherever the tween was when it was cancelled.
        this.enabled = false;
    }
}
