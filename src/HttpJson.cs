/*
 * Starts an asynchronous HTTP download as soon as an instance is built, either into a string or
 * into a file, and reports the outcome through public fields that callers poll. The completion
 * handler fills text or error first and sets isDone last, so text or error should be read only
 * once isDone is true.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Text;

using System.Net.Security;               //用于TLS认证
using System.Security.Cryptography.X509Certificates;//用于X509证书


public class HttpJson
{
   public bool isDone = false;
    public String text = string.Empty;
    public string error = string.Empty;
    WebClientEx web = new WebClientEx();
    public HttpJson(string strUrl)
    {

        YZDebug.Log(strUrl);
         // Replaces the process-wide validation callback, so a server certificate is accepted only
         // when no SslPolicyErrors are reported.
         System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate(object a, X509Certificate b, X509Chain c, SslPolicyErrors d) { return d == SslPolicyErrors.None; };
        web.DownloadStringCompleted += delegate(object sender, DownloadStringCompletedEventArgs e)
        {
            // A cancelled download leaves both text and error empty, yet isDone still becomes
            // true.
            if (e.Error == null && !e.Cancelled)
            {
                text = e.Result;
            }
            else if (e.Error != null)
            {
                error = e.Error.ToString();
            }

            isDone = true;

            return;
        };
        // Set before the download starts, so the response body is decoded as UTF-8.
        web.Encoding = Encoding.UTF8;
        web.DownloadStringAsync(new Uri(strUrl));
    }

    public HttpJson(string strUrl, string strFilePath)
    {
        // 证书验证回调
        System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate(object a, X509Certificate b, X509Chain c, SslPolicyErrors d) { return d == SslPolicyErrors.None; };

    
        web.DownloadFileCompleted += delegate(object sender, AsyncCompletedEventArgs e)
        {
            // On success nothing is stored here; the file written to strFilePath is the result.
            if (e.Error == null && !e.Cancelled)
            {
               
            }
            else if (e.Error != null)
            {
                error = e.Error.ToString();
                YZDebug.Log(error);
            }

            isDone = true;

            return;
        };
        web.DownloadFileAsync(new Uri(strUrl), strFilePath);
    }
    
    public void Dispose()
    {
        web.Dispose();
    }
}
