/*
 * Tracks held state for the arrow keys and for A and D from their key-down and key-up edges. It
 * answers queries about which direction is held, Return presses, taps or clicks inside a screen
 * rect, and accelerometer tilt. The remotedebug flags let the editor read the accelerometer as a
 * device would, and Awake clears them on any platform other than the editors. Instance is set in
 * Awake.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {
	
	private static InputManager instance;
	
	KeyCode buttonRight = KeyCode.RightArrow;
	
	KeyCode buttonLeft = KeyCode.LeftArrow;
	
	KeyCode ALTbuttonRight = KeyCode.D;
	
	KeyCode ALTbuttonLeft = KeyCode.A;
	
	private bool buttonRightPressed;
	
	private bool buttonLeftPressed;
	
	private bool ALTbuttonRightPressed;
	
	private bool ALTbuttonLeftPressed;
	
	public bool remotedebug_android = true;
	
	public bool remotedebug_iphone = true;
	
	public static InputManager Instance {
		get { return instance; }	
    }
	
	// Use this for initialization
	void Awake () {
		if(Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor){
			remotedebug_android = false;
			remotedebug_iphone = false;
		}
		if(remotedebug_iphone && remotedebug_android){
			Debug.LogWarning("RemoteDebug Activated to Two Platforms!");
		}
		instance = this;
		buttonLeftPressed = false;
		buttonRightPressed = false;
	}
	
	// Update is called once per frame
	void Update () {
		// A flag turns on in the key-down frame and off in the key-up frame, so GetLeftPressed
		// reports true for every frame in between.
		if(buttonLeftPressed){
			if(Input.GetKeyUp(buttonLeft)){
				buttonLeftPressed = false;
			}
		}else{
			if(Input.GetKeyDown(buttonLeft)){
				buttonLeftPressed = true;
			}
		}
		
		if(buttonRightPressed){
			if(Input.GetKeyUp(buttonRight)){
				buttonRightPressed = false;
			}
		}else{
			if(Input.GetKeyDown(buttonRight)){
				buttonRightPressed = true;
			}
		}
		
		// The alternate keys keep their own flags, so releasing one key leaves the other reported
		// as held while it is still down.
		if(ALTbuttonLeftPressed){
			if(Input.GetKeyUp(ALTbuttonLeft)){
				ALTbuttonLeftPressed = false;
			}
		}else{
			if(Input.GetKeyDown(ALTbuttonLeft)){
				ALTbuttonLeftPressed = true;
			}
		}
		
		if(ALTbuttonRightPressed){
			if(Input.GetKeyUp(ALTbuttonRight)){
				ALTbuttonRightPressed = false;
			}
		}else{
			if(Input.GetKeyDown(ALTbuttonRight)){
				ALTbuttonRightPressed = true;
			}
		}
	}
	
	/// <summary>
	/// Reports only a Return key press during this frame; touches are not read here.
	/// </summary>
	public bool GetAnyTouch () {
		return Input.GetKeyDown(KeyCode.Return);
	}
	
	/// <summary>
	/// Touch takes precedence: while any finger is down, the mouse is ignored. A hit needs a touch
	/// that began this frame strictly inside the rect, with edges excluded, and the loop stops at
	/// the first hit. For the mouse, the left button must go down this frame.
	/// </summary>
	public bool GetTouchOn (Rect region) {
		bool isOn = false;
		if(Input.touchCount > 0){
			for(int i = 0; !isOn && i<Input.touchCount;i++){
				if(Input.touches[i].phase == TouchPhase.Began && 
					Input.touches[i].position.x > region.xMin && 
					Input.touches[i].position.x < region.xMax && 
					Input.touches[i].position.y > region.yMin && 
					Input.touches[i].position.y < region.yMax){
					isOn = true;
				}
			}
		}else if(Input.GetMouseButtonDown(0) && 
					Input.mousePosition.x > region.xMin && 
					Input.mousePosition.x < region.xMax && 
					Input.mousePosition.y > region.yMin && 
					Input.mousePosition.y < region.yMax){
				isOn = true;
		}
		return isOn;
	}
	
	public bool GetLeftPressed () {
		return (buttonLeftPressed || ALTbuttonLeftPressed);
	}
	
	public bool GetRightPressed () {
		return (buttonRightPressed || ALTbuttonRightPressed);
	}
	
	/// <summary>
	/// Returns x tilt on Android or iPhone, or in the editor while a remotedebug flag is still set;
	/// everywhere else it returns 0.
	/// </summary>
	public float GetAccelerometer (){
		if(Application.platform == RuntimePlatform.Android || remotedebug_android){
			return Input.acceleration.x;
		}else if(Application.platform == RuntimePlatform.IPhonePlayer || remotedebug_iphone){
			return Input.acceleration.x;
		}else{
			return 0.0f;
		}
	}
}
