using UnityEngine;
using System;

#if UNITY_ANDROID

public class ZenvirixCMS : MonoBehaviour {

	//CMS Server Calls--------------------------------

	#region CMSServer_GETVALUES
	private string optionID;
	private string fieldID;
	#endregion
	
	
	//These methods will respond to the messages sent from the plugin.
	//You don't need to do any modification to them.
	void Awake ()
	{
		gameObject.name = GetType().Name;
	}
	
	private static ZenvirixCMS instance ;

	//New Instance
	public static ZenvirixCMS Instance {
		get { 
			if( instance == null )
				instance = FindObjectOfType(typeof(ZenvirixCMS)) as ZenvirixCMS;
			return instance;
		}
	}
	
	// Use this for initialization
	void Start () {
	}

	#region Basic_Event_metodh_CMS
	private void onCMSReady (string msg)
	{
	}
	#endregion

	#region Get_Value_From_Server

	//SERVER_CALL_JAVA
	private void ReturnedValueFromServer (string msg)
	{
		string[] words = msg.Split('#'); 
		string option_ID = words[0];
		string field_ID = words[1];
		string value = words[2];
	}

	#endregion

	void BannerAlert (string message) {
		switch(message)
		{
			case "Ready" : bannerReady = true;break;
			case "Unavailable" : break;
		}
	}
	
	void VideoADAlert (string message) {
		switch(message)
		{
			case "Started" : break;
 			case "Ended" : break;
			case "Reward" : break;
		}
	}

	private void CurrentTime (string date) {
	}

	#region Banner_ADs
	public static bool bannerReady = false;

	public void ShowBanner (int ID) {
		try{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				jo.Call("showBanner");
			}
		}catch(Exception){Debug.Log("Error Contacting Android!");}
	}


	public void GetCurrentTimeFromServer () {
		try{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				jo.Call("GetCurrentTimeFromServer");
			}
		}catch(Exception){Debug.Log("Error Contacting Android!");}
	}

	public void HideBanner ()
	{
		try{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				jo.Call("hideBanner");
			}
		}catch(Exception){Debug.Log("Error Contacting Android!");}
	}
	#endregion
	
	#region InteralADs
	public void ShowZenvirixCMSInterstial (int ID) {
		try{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				jo.Call("ShowZenvirixCMSInterstitial",ID.ToString());
			}
		}catch(Exception){Debug.Log("Error Contacting Android!");}
	}
	#endregion
	
	#region GETVALUE_STRING

	public void GetValueFromServer () {
		try{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				jo.Call("getValueFromServer",optionID.ToString(),fieldID.ToString());
			}
		}catch(Exception){Debug.Log("Error Contacting Android!");}
	}

	public void GetValueFromServerWithValues (int option_ID,int field_ID) {
		try{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				jo.Call("getValueFromServer",option_ID.ToString(),field_ID.ToString());
			}
		}catch(Exception){Debug.Log("Error Contacting Android!");}
	}

	public void RemoveADs(){
	}

	public void SetOptionID (int option_ID){
		optionID = option_ID.ToString();
	}

	public void SetFieldID (int field_ID){
		fieldID = field_ID.ToString();
	}

	#endregion
	
	public void ShowVideoAd (int ID) {
	}
}
#endif
