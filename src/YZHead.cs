/*
 * Shows a user's avatar on the attached UITexture. A bundled default image from res/user is loaded
 * first. When a URL is given, the image is then fetched and cached under the download path with
 * the MD5 of the URL as its file name, so later loads read the cached file.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;

public class YZHead : MonoBehaviour {

    UITexture texHead;
    string strUrl = string.Empty;
    bool bDownloading;

    void Awake() {
        texHead = GetComponent<UITexture>();
    }

    void Update() {

    }

    public void load(string strUrl, string strDefault) {
        this.strUrl = strUrl;
        // Only the previous download is stopped; a previous default-image load keeps running.
        if (bDownloading) {
            StopCoroutine("downloadImage");
        }
        strDefault = string.Format("res/user/{0}.png", strDefault);
        if (texHead != null) {
            StartCoroutine("loadDefault", strDefault);
        }
        if (!string.IsNullOrEmpty(strUrl)) {
            bDownloading = true;
            StartCoroutine("downloadImage");
        }
    }

    IEnumerator loadDefault(string strDefault) {
        System.String strPath = YZTools.getRunPathFile(strDefault);
        WWW www = new WWW("file:///" + strPath);
        yield return www;
        if (string.IsNullOrEmpty(www.error)) {
            SetTexture(www.texture);
        }
        www.Dispose();
    }

    IEnumerator downloadImage() {
        string strName = string.Format("{0}{1}.png", YZTools.getDownloadPath(), YZTools.md5(strUrl));
        bool bExists = File.Exists(strName);
        // A cached copy is read through a file URL and is not written again.
        if (bExists) {
            strUrl = "file:///" + strName;
        }
        WWW www = new WWW(YZTools.addTimeStamp(strUrl));
        yield return www;
        if (string.IsNullOrEmpty(www.error)) {
            SetTexture(www.texture);
            if (!bExists) {
                Save(strName, www);
            }
        }
        www.Dispose();
        bDownloading = false;
    }

    void SetTexture(Texture2D texture) {
        if (texHead != null) {
            texHead.mainTexture = texture;
        }
    }

    /// <summary>
    /// Replaces any existing file; write errors are logged, not thrown, so a failed save only means
    /// the image is downloaded again next time.
    /// </summary>
    void Save(string strName, WWW www) {
        try {
            if (File.Exists(strName)) {
                File.Delete(strName);
            }
            File.WriteAllBytes(strName, www.bytes);
        } catch (Exception ex) {
            YZDebug.Log(ex.ToString());
        }
    }
}
