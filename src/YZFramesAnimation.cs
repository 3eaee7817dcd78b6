/*
 * Plays a frame-by-frame animation on the attached UISprite by building each sprite name from a
 * format string and a 1-based index. setAnimation stores the settings, and playAnimation starts
 * the updateFrames coroutine. That coroutine hides the sprite for the delay, steps through the
 * frames, and repeats or else hides the sprite and runs the callback given to setFinishedCallback.
 * stopAnimation halts it and hides the sprite, and OnDestroy resets every setting.
 */
using UnityEngine;
using System.Collections;

public class YZFramesAnimation : MonoBehaviour {

    UISprite frameSprite;
    string strNameFormat = string.Empty;

    float fDelta;
    float fDelay;
    int nTotal;

    System.Action callback;
    bool bPlaying;
    bool bRepeat = true;

    void Awake() {
        frameSprite = GetComponent<UISprite>();
    }

	void Start () {
	
	}

    void OnDestroy() {
        clearAnimation();
    }
    
    IEnumerator updateFrames() {
        while (frameSprite == null) {
            yield return new WaitForSeconds(0.02f);
        }

        if (frameSprite == null) {
            yield return 1;
            yield break;
        }

        frameSprite.enabled = false;
        do {
            float fTime = 0f;
            // Counts 0.01 per step until the count passes fDelay by 0.02, so an fDelay of 0.1
            // takes about 12 steps; each WaitForSeconds lasts at least one frame, so real time can
            // be longer.
            while (fTime - fDelay < 0.02f) {
                yield return new WaitForSeconds(0.01f);
                fTime += 0.01f;
            }
            frameSprite.enabled = true;

            // Frame indices run 1..nTotal; with format "win_{0}" and nTotal 3 this shows win_1,
            // win_2, win_3, each for fDelta seconds.
            for (int i = 1; i <= nTotal; i++) {
                frameSprite.spriteName = string.Format(strNameFormat, i);
                frameSprite.MakePixelPerfect();
                yield return new WaitForSeconds(fDelta);
            }
            // With no delay the sprite stays visible between repeats, so a looping animation does
            // not blink off.
            if (fDelay > 0) {
                frameSprite.enabled = false;
            }
        } while (bRepeat);
        bPlaying = false;
        frameSprite.enabled = false;

        if (callback != null) {
            callback();
        }
    }

    public void setFinishedCallback(System.Action callback) {
        this.callback = callback;
    }

    public void setAnimation(string strNameFormat, int nTotal, float fDelta, bool bRepeat, float fDelay) {
        this.strNameFormat = strNameFormat;
        this.nTotal = nTotal;
        this.fDelta = fDelta;
        this.bRepeat = bRepeat;
        this.fDelay = fDelay;
    }

    public void playAnimation() {
        if (bPlaying && bRepeat) {
            return;
        }
        bPlaying = true;
        if (this.gameObject.activeInHierarchy) {
            // Started by name so that StopCoroutine("updateFrames") in stopAnimation can stop it;
            // on an inactive object nothing starts, although bPlaying is already set.
            StartCoroutine("updateFrames");
        }
    }

    public void stopAnimation() {
        bPlaying = false;
        StopCoroutine("updateFrames");
        if (frameSprite != null) {
            frameSprite.enabled = false;
        }
    }

    void clearAnimation() {
        bRepeat = true;
        fDelay = 0;
        fDelta = 0;
        nTotal = 0;
        strNameFormat = string.Empty;
        bPlaying = false;
    }
}
