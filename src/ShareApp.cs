/*
 * Hands the fixed subject and body text to Android as an ACTION_SEND intent of type text/plain,
 * started from Unity's current activity.
 */
using UnityEngine;

public class ShareApp : MonoBehaviour
{

    string subject = "Cricket Dressup";
    string body = "Cricket Dressup:\nhttps://play.google.com/store/apps/details?id=com.example.cricketdressup&hl=en\ncricketdressup is amazing app to Dress-up of cricketer\nto model using diffrent type of team and backgrounds.";
    public void shareText()
    {
        // AndroidJavaClass and AndroidJavaObject reach Java classes only on an Android player.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Each Intent setter returns the intent itself, which is why Call is typed to
        // AndroidJavaObject.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
