/*
 * Fetches a web page synchronously and returns its body as a UTF-8 string, with the client, stream
 * and reader each disposed by nested using blocks.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Text;
using System.Net;

public class IPQuery
{

    public IPQuery()
    {

    }
    public string getHtml(string strUrl)
    {
        // Runs on every call and replaces the process-wide callback, so only certificates with no
        // policy errors are accepted.
        System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate(object a, X509Certificate b, X509Chain c, SslPolicyErrors d) { return d == SslPolicyErrors.None; };
        string html = string.Empty;
        using (WebClientEx client = new WebClientEx())
        using (Stream data = client.OpenRead(strUrl))
        using (StreamReader sr = new StreamReader(data, System.Text.Encoding.GetEncoding("UTF-8"))) { html = sr.ReadToEnd(); }
        return html;
    }

   public int isAmericaIP()
    {
        return -1;
    }
}
