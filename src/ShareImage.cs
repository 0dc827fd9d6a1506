/*
 * Saves the current frame as a PNG in persistent storage and, outside the editor, offers it to
 * other Android apps through an ACTION_SEND intent. shareScreenshot starts the capture coroutine
 * only while isProcessing is false. The coroutine sets the flag at its start and clears it at its
 * end.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
//This gets the screenshot
public class ShareImage : MonoBehaviour
{
    private bool isProcessing = false;
    public void shareScreenshot()
    {
        if (!isProcessing)
        {
            StartCoroutine(captureScreenshot());
        }
    }

    public IEnumerator captureScreenshot()
    {

        isProcessing = true;
        // Screen pixels can be read only after rendering has finished for this frame.
        yield return new WaitForEndOfFrame();

        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height);
        screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        // The texture is freed as soon as the PNG bytes exist, since only the bytes are used from
        // here on.
        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);
        // Names the file by local time to the second, so two captures in the same second share one
        // name and the later overwrites the earlier.
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");

        File.WriteAllBytes(destination, dataToSave);
        print("Store Path = " + destination);


        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);



            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Cricket Dressup:\nhttps://play.google.com/store/apps/details?id=com.example.cricketdressup&hl=en\ncricketdressup is amazing app to Dress-up of cricketer\nto model using diffrent type of team and backgrounds.");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Which club is this?");
            intentObject.Call<AndroidJavaObject>("setType", "image/png");

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);

        }

        isProcessing = false;
    }
}
