using UnityEngine;

public class Utils {
	
	// get percentage of x
	public static float getX(float valX){
		// Scales from a 960x640 design: 480 on a 1920-wide screen gives 960.
		float val = valX/960f*100f ;
		return (val/100f)*Screen.width ;
	}
	
	// get percentage of y
	public static float getY(float valY){
		// 320 on a 1080-high screen gives 540.
		float val =  valY/640f*100f ;
		return (val/100f)*Screen.height ;
	}
	

	// if back key is pressed or not
	public bool isBackKeyPressed(){
		// Escape is also the Android back key. This method needs an instance because it is not
		// static.
		return Input.GetKeyDown(KeyCode.Escape);
	}

	// get percentage of x
	public static float percX(float valX){
		// Same result as getX.
		float val = valX/960f*100f ;
		return (val/100f)*Screen.width ;
	}
	
	// get percentage of y
	public static float percY(float valY){
		float val =  valY/640f*100f ;
		return (val/100f)*Screen.height ;
	}


	//convert Vector 3 in percentages (%)
	public static Vector3 getVector3(Vector3 vect){

	
		// The factor is (640/960)·(width/height): 1 on a 3:2 screen and about 1.185 at 1920x1080.
		vect.x = vect.x * 640f /960f* Screen.width/Screen.height; 
		return vect;
	}


	// for resize the background (sample 0.5 0.5 in pc and 1.2 1.2 in 16:9)
	public static void makeMultiresObject(Transform obj){
		float valX =  obj.localScale.x;
		float valY =  obj.localScale.y;
		float newValX = ((valX*640f /960f)* Screen.width)/Screen.height;
		float newValY = ((valY*960f /640f)*Screen.width)/Screen.height;

		// Only x scale and x position change. y stays as authored.
		obj.localScale = new Vector3(newValX,obj.localScale.y,obj.localScale.z);

		float newPosX = ((obj.localPosition.x * 640f/960f)*Screen.width)/Screen.height;
		obj.localPosition = new Vector3(newPosX,obj.localPosition.y,obj.localPosition.z);
	}

	// for resize the background return x
	public static float getMultiObjectX(Transform obj){
		float valX =  obj.localScale.x;
		float newValX = ((valX*640f /960f)* Screen.width)/Screen.height;
		return newValX;
	}

	// for resize the background return y
	public static float getMultiObjectY(Transform obj){

		float valY =  obj.localScale.y;
		// Uses 960/640 instead, about 2.67 at 1920x1080.
		float newValY = ((valY*960f /640f)*Screen.width)/Screen.height;
		return newValY;
	}

	// for resize the background x pos
	public static float getMultiObjPosX(float x){
		
		float newPosX = ((x * 640f/960f)*Screen.width)/Screen.height;
		return newPosX;
	}

	// check internet connection
	public static bool isInternetConnected(){
		// True for LAN or carrier-data reachability. This reports the route only, not a working
		// connection.
		return (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
		        Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork);
	}


}
