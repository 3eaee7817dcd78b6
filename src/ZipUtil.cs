/*
 * Gzip-compresses byte arrays with SharpZipLib for the socket send loop. ungzip returns a new
 * array holding the first bufferSize bytes of its input.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.GZip;
using System.IO;
using System;


public class ZipUtil {

	public ZipUtil ()
	{
	}
    /// <summary>
    /// gziy压缩
    /// </summary>
    public static byte[] gzip(byte[] bytedata)
    {
        MemoryStream ms = new MemoryStream();
        GZipOutputStream gZIPOutputStream = new GZipOutputStream(ms);
        gZIPOutputStream.Write(bytedata, 0, bytedata.Length);
        // Closing the gzip stream writes the gzip trailer, so ToArray returns the complete
        // compressed data.
        gZIPOutputStream.Close();
        return ms.ToArray();
    }

    public static byte[] ungzip(byte[] bytedata, int bufferSize)
    {
        byte[] buffer = new byte[bufferSize];
        // Throws if bytedata has fewer than bufferSize bytes.
        Array.Copy(bytedata, buffer, bufferSize);
        return buffer;
    }
}
