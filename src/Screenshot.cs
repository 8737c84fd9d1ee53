/*
 * Captures the screen to a PNG in persistent data and, outside the editor, opens the Android share
 * sheet for it through a SEND intent. TakeScreenshot ignores calls while isProcessing is set, so
 * only one capture-and-share coroutine runs at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Collections;

public class Screenshot : Singleton<Screenshot>
{
    private bool isProcessing = false;

    public void TakeScreenshot()
    {
        if (!isProcessing)
            StartCoroutine(ShareScreenshot());
    }

    private IEnumerator ShareScreenshot()
    {
        isProcessing = true;

        // Waiting for the end of the frame lets the capture hold the fully rendered frame.
        yield return new WaitForEndOfFrame();

        // Because the file name is fixed, each share replaces the previous file.
        var filename = Application.productName + "_001.png";
        string destination = Path.Combine(Application.persistentDataPath, filename);
        // The capture is written after this frame, so the last share's file is removed first and
        // the share waits until the new one exists.
        if (File.Exists(destination))
            File.Delete(destination);
        Application.CaptureScreenshot(filename);

        if (!Application.isEditor)
        {
            // Polls once per frame until the capture file appears.
            while (!File.Exists(destination))
                yield return null;

            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + destination);
            Debug.Log ("DESTINATION: " + destination);

            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "image/png");

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            currentActivity.Call("startActivity", intentObject);
        }

        // Reached after startActivity returns, or right away in the editor, which allows the next
        // capture.
        isProcessing = false;
    }
}
