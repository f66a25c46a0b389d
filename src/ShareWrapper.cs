// attach script to a button and set the sharestring in the inspector

using UnityEngine;
using System.IO;


/// <summary>
/// This shares the text, or the text plus the PNG image, through an Android ACTION_SEND intent. The
/// iOS methods are empty.
/// </summary>
public class ShareWrapper : MonoBehaviour {

	public Texture2D shareImage= null;
	public string shareString = "Playing Super Turtle Climb is SUPER FUN!";
	public string shareSubject = "Share Subject";
	public string shareTitle = "Share Title";

	void Start () 
	{
	}
	
	void Update () 
	{
	}

	// set the message text in the inspector
	public void shareText() 
	{
		Debug.Log ("TURTLETEST: shareText("+shareString+")");
		// AndroidJavaClass only works on an Android player. In the editor or on other platforms
		// these calls throw.
		shareTextAndroid (shareString);
	}

	//Open share and set image and sharetext from within unity
	public void shareImageText() 
	{
		// shareImage must be set and readable, or EncodeToPNG fails.
		shareImageTextAndroid (shareImage, shareString);
	}

	//Open share, share text to user selected application on android
	private void shareTextAndroid(string sharingText) 
	{
		Debug.Log ("TURTLETEST: shareTextAndroid("+sharingText+")");

		// create share intent
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");

		// add attributes for intent
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), shareSubject);
		// this is not really title, but shows up as Android dialog title!
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TITLE"), shareTitle);
		// add the message with share text
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), sharingText);

		// create unity player activity object
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

		// start activity with share intent
		currentActivity.Call ("startActivity", intentObject);
	}

	//Open share, share text and image to user selected application on android
	private void shareImageTextAndroid(Texture2D sharingImage, string sharingText) 
	{
		Debug.Log ("TURTLETEST: shareTextAndroid("+sharingText+")");

		//Convert Texture2d and SaveAs PNG file
		var bytes = sharingImage.EncodeToPNG();
		var file = Application.persistentDataPath+"/"+"ShareImage.png";
		// This overwrites the same file on every share, so only the latest image is kept.
		File.WriteAllBytes(file, bytes);

		// create share intent
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");

		// add attributes for intent
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "image/*");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), shareSubject);
		// this is not really title, but shows up as Android dialog title!
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TITLE"), shareTitle);
		// add the message with share text
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), sharingText);

		//Second part of the share intent passes the filename as Android URI and sets it as extra stream
		AndroidJavaClass providerClass = new AndroidJavaClass("androidx.core.content.FileProvider");
		AndroidJavaClass fileClass = new AndroidJavaClass("java.io.File");
		AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", file);

		// A file URI into the app's private persistentDataPath is refused from Android 7 on, so the
		// image goes out as a content URI of the app's FileProvider, which the build's manifest
		// declares under the package name plus ".fileprovider", and the receiver is let read it.
		// create unity player activity object
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject uriObject = providerClass.CallStatic<AndroidJavaObject>("getUriForFile", currentActivity, currentActivity.Call<string>("getPackageName") + ".fileprovider", fileObject);
		bool fileExists = fileObject.Call<bool>("exists");
		Debug.Log("File exist : " + fileExists);

		if (fileExists) 
		{
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("addFlags", intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION"));
		}

		// start activity with share intent
		currentActivity.Call ("startActivity", intentObject);
	}


	//Functions for unity build on iOS
	private void shareTextIOS(string sharingText)
	{

	}

	private void shareImageTextIOS(Texture2D sharingImage, string sharingText) 
	{

	}
}
