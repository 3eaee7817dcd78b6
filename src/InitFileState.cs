/*
 * Declares six states for file initialization, numbered from zero to five.
 */
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

public enum InitFileState
{
    kNone,
    kExtractStart,
    kExtractSuccess,
    kUpdateFileStart,
    kUpdateFileSuccess,
    kBundleStart,
}
