/*
 * Loads an image from the local run path into the serialized UITexture, sizes it to its pixels and
 * then applies the requested scale. Each load stops one still in progress. A missing file or a
 * load error leaves the current texture unchanged.
 */
using System.IO;
using UnityEngine;
using System.Collections;

public class YZNetworkResource : MonoBehaviour {

    [SerializeField]
    UITexture texHead;
    bool bImageLoading = false;
    string strResRelativePath = string.Empty;
    Vector3 vecScale = Vector3.one;

    public void load(string strResRelativePath) {
        load(strResRelativePath, Vector3.one);
    }

    public void load(string strResRelativePath, Vector3 vecScale) {
        this.vecScale = vecScale;
        this.strResRelativePath = strResRelativePath;
        if (bImageLoading) {
            StopCoroutine("loadResource");
        }
        bImageLoading = true;

        if (texHead == null || string.IsNullOrEmpty(strResRelativePath)) { return; }

        StartCoroutine("loadResource");
    }

    IEnumerator loadResource() {
        string strFullPath = YZTools.getRunPathFile(strResRelativePath);
        if (File.Exists(strFullPath)) {
            WWW www = new WWW("file:///" + strFullPath);
            // Checks completion every 0.1 s, so the texture can appear up to about 0.1 s after the
            // file is read.
            while (!www.isDone) {
                yield return new WaitForSeconds(0.1f);
            }
            if (string.IsNullOrEmpty(www.error)) {
                SetTexture(www.texture);
            }
            www.Dispose();
        }
        bImageLoading = false;
    }

    void SetTexture(Texture2D texture) {
        if (texHead != null) {
            texHead.mainTexture = texture;
            texHead.MakePixelPerfect();
            // The scale is set after MakePixelPerfect, so (0.5, 0.5, 1) shows the image at half
            // its pixel size.
            texHead.transform.localScale = vecScale;
        }
    }
}
