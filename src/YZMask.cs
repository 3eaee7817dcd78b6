/*
 * Forwards clicks on this object, registered in Awake, to the callback given by setCallback; with
 * no callback set, clicks do nothing.
 */
using System;
using UnityEngine;

public class YZMask : MonoBehaviour {

    System.Action callback;

    void Awake() {
        YZTools.addButtonDelegate(this.gameObject, onMaskClicked);
    }

    public void setCallback(System.Action callback) {
        this.callback = callback;
    }

    void onMaskClicked() {
        if (callback != null) {
            callback();
        }
    }
}
