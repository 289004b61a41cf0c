/*
 * Forwards analytics events, screens and timings to the Android activity over JNI, calling its
 * methods by name with the given arguments. The singleton is created on first access to instance,
 * which fetches the current Unity activity and calls its Init with propertyID, so propertyID must
 * be set before that.
 */
using UnityEngine;

public class GoogleAnalyticsHandler {
	private static GoogleAnalyticsHandler _instance;
	public static string propertyID = "YOUR_ANALYTICS_PROPERTY_ID";
	
	public static GoogleAnalyticsHandler instance {
		get {
			if (_instance == null) {
				_instance = new GoogleAnalyticsHandler();
				// This lookup works only on Android, where UnityPlayer's currentActivity is the
				// object that receives every later call.
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				_instance.analytics = jc.GetStatic<AndroidJavaObject>("currentActivity");
				_instance.analytics.Call("Init",propertyID);
			}
			return _instance;
		}
	}
	
	private AndroidJavaObject analytics;
	
	//Event
	public void SendEvent(string category, string action, string label, long value){
		analytics.Call("SendEvent",category,action,label,value);
	}
	public void SendEvent(string category, string action, string label){
		analytics.Call("SendEvent",category,action,label);
	}
	public void SendEvent(string category, string action){
		analytics.Call("SendEvent",category,action);
	}
	//Screen
	public void SendScreen(string screenName){
		analytics.Call("SendScreen", screenName);
	}
	//Timing
	public void SendTiming(string category, long value, string name, string label){
		analytics.Call("SendTiming",category,value,name,label);
	}
	public void SendTiming(string category, long value, string name){
		analytics.Call("SendTiming",category,value,name);
	}
	public void SendEvent(string category, long value){
		analytics.Call("SendTiming",category,value);
	}
	//Test
	public string Test(){
		return analytics.Call<string>("Test");
	}
}
