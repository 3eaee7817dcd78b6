/*
 * Tells a long press from a short tap on an NGUI object. The onPress handler records when the
 * press started, and Update fires the long callback once the press has lasted more than 0.4 s.
 * Releasing before that fires the short callback instead.
 */
using UnityEngine;
using System;

public class LongPressButton : MonoBehaviour 
{
    private float fPressTime;
    private bool bPressDown;
    private float fLongPress = 0.4f;
    private Action longCallback;
    private Action shortCallback;

	public void setClickDelegate(Action longDelegate, Action shortDelegate)
    {
        longCallback = longDelegate;
        shortCallback = shortDelegate;
    }

	void Start () 
    {
        UIEventListener.Get(gameObject).onPress = buttonPress;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (bPressDown)
        {
            // A press at t = 1.0 fires the long callback on the first frame after t = 1.4.
            float delta = Time.time - fPressTime;
            if (delta > fLongPress)
            {
                // Clearing the flag makes the long callback fire only once, and keeps the later
                // release from also firing the short callback.
                bPressDown = false;
                fPressTime = 0;
                if (longCallback != null)
                {
                    longCallback();
                }
            }
        }
	}

    void buttonPress(GameObject go, bool bState)
    {
        if (bState)
        {
            bPressDown = true;
            fPressTime = Time.time;
        }
        else
        {
            // The flag is still set only if the long threshold was not reached.
            if (bPressDown)
            {
                bPressDown = false;
                if (shortCallback != null)
                {
                    shortCallback();
                }
            }
        }
    }
}
