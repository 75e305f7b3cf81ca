/*
 * Keeps the camera orbiting a target that it finds each frame by the "Pivot" tag. Update turns
 * editor mouse drags, or single-finger touches on other platforms, into a yaw offset; touches also
 * change a clamped height offset. Presses inside rect1 to rect3 are ignored. LateUpdate then eases
 * the camera's angle and height toward those offsets, using damping that Update raises to 6 during
 * a drag and drops to 2 on release.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[System.Serializable]
public class SmoothFollowOld : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	private float wantedRotationAngle;  
	private float wantedHeight;  
			
	private Quaternion currentRotation;  
	private float currentRotationAngle;  
	private float currentHeight;  
	
	public float angle_offsetX;
	private float height_offsetY;
	
	public float FirstHeightVal = 0;
	
	private Vector3 touch1; 
	private Vector3 touch2; 

	public int platform;
	
	public Rect rect1;
	
	/*
	 * 카메라 움직임 제어를 위해 예외처리할 창 Rect
	 */	
	public Rect rect2;
	public Rect rect3;
	
	public virtual void  Start (){	
		// Stored as an int, so Update compares it with RuntimePlatform values that are also cast
		// to int.
		platform = (int)Application.platform;
		// rect1 is written in an 800x480 reference layout and scaled to the current screen; rect2
		// and rect3 keep whatever values they were given.
		rect1 =  new Rect(getX(10), getY(280), getX(900), getY(300)) ;
	}

	public virtual void SetTarget( Transform obj )
	{
		// LateUpdate replaces target with the tagged Pivot every frame, so this call mainly resets
		// the offsets.
		target = obj;
		angle_offsetX = 0;
		height_offsetY = height;
	}
	
	// Update is called once per frame
	public virtual void Update (){
		int beginX = 0;
		int endX = 0;
		int beginY = 0;
		int endY = 0;
		// 현재 플러그인이 PC버전 일때
		if(platform == (int)RuntimePlatform.OSXEditor || platform == (int)RuntimePlatform.WindowsEditor){
			
			/*
			 * 시험장 회전사항 예외처리용 코드
			 */
			if(rect1.Contains (new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y))){
			}
			else if(rect2.Contains (new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y))){
			}
			else if(rect3.Contains (new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y))){
			}else{
				// Reached only when the pointer, with y flipped to GUI's top-left origin, lies
				// outside all three rects.
				if ( Input.GetMouseButtonDown(0)){
					
					touch1.x = Input.mousePosition.x;
					touch1.y = Input.mousePosition.y;
					
					touch2.x = Input.mousePosition.x;
					touch2.y =  Input.mousePosition.y;
					
				}
				
				if ( Input.GetMouseButton(0)){ 
					
					beginX = (int)touch1.x;
					endX = (int)Input.mousePosition.x;
					
					beginY = (int)touch2.y;
					endY = (int)Input.mousePosition.y;
					
					// Integer division truncates toward zero: a 7-pixel drag to the right adds 3
					// degrees, and a 7-pixel drag to the left subtracts 3.
					angle_offsetX += ( endX - beginX ) / 2;
					
					// Faster damping makes the camera follow the drag closely; release drops it
					// back to 2.
					rotationDamping = 6;
					heightDamping = 6;
					
					touch1.x = Input.mousePosition.x;
					touch1.y = Input.mousePosition.y;
					
					touch2.x = Input.mousePosition.x;
					touch2.y = Input.mousePosition.y;
				}
				
				if ( Input.GetMouseButtonUp(0)){ 
					rotationDamping = 2; 
					heightDamping = 2;
				}
			}
			
		}else{
			
			/*
			 * 시험장 회전사항 예외처리용 코드
			 */
			
			//모바일
			for (var i = 0; i < Input.touchCount && Input.touchCount == 1; i++){
				
				// The loop condition lets exactly one touch through, so multi-finger input is
				// ignored.
				var touch = Input.GetTouch(i);
				
				if(rect1.Contains (new Vector2(touch.position.x,Screen.height-touch.position.y))){
				}
				else if(rect2.Contains (new Vector2(touch.position.x,Screen.height-touch.position.y))){
				}
				else if(rect3.Contains (new Vector2(touch.position.x,Screen.height-touch.position.y))){
				}else{
					if ( touch.phase == TouchPhase.Began) {
						touch1 =  touch.position;
						touch2 =  touch.position;
						
					} 
					
					if ( touch.phase == TouchPhase.Moved) {
						beginX = (int)touch1.x;
						endX = (int)Input.mousePosition.x;
						
						beginY = (int)touch2.y;
						endY = (int)Input.mousePosition.y;
						
						angle_offsetX += ( endX - beginX ) / 2;
						// A 20-pixel vertical drag moves the height offset by 1, which is then
						// clamped to the range 0 to 1.2.
						height_offsetY += (endY - beginY)/20f ;
						
						// The negated comparisons also catch NaN, which falls to 0.
						if( !(height_offsetY >= 0) )
							height_offsetY = 0;
						if( !(height_offsetY <= 1.2f ) )
							height_offsetY = 1.2f;
						
						touch1 =  touch.position;
						touch2 =  touch.position;
						
						rotationDamping = 6;
						heightDamping = 6;
						
					}
					
					if ( touch.phase == TouchPhase.Ended) {
						rotationDamping = 2; 
						heightDamping = 2;
					}
				}
			}
			
		}
	}
	
	public virtual void  LateUpdate (){
		
		GameObject pivot = GameObject.FindWithTag("Pivot");
		// FindWithTag runs every frame, so the target follows whichever object currently holds the
		// tag.
		target = pivot != null ? pivot.transform : null;
		
		// Early out if we don't have a target
		if (target == null)		
			return;

		// Calculate the current rotation angles
		wantedRotationAngle = target.eulerAngles.y + angle_offsetX;
		// For a pivot at y=1 with height_offsetY 0.6 and FirstHeightVal 0, the wanted height is
		// 2.1.
		wantedHeight = target.position.y + height_offsetY + FirstHeightVal + 0.5f;
		
		currentRotationAngle = transform.eulerAngles.y;  
		// Reading the camera's own pose lets the easing continue from where the last frame left
		// it.
		currentHeight = transform.position.y;  
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
		// Convert the angle into a rotation
		currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;


		// This overwrites the previous assignment; with distance 10, the camera sits 9.7 units
		// behind the target along the eased yaw.
		transform.position  =  currentRotation * new Vector3(0, 0, -distance+0.3f) + target.position;

		// Set the height of the camera
		transform.position = new Vector3( transform.position.x,  currentHeight,  transform.position.z );
		
		// Always look at the target
		transform.LookAt (target);
	}
	
	/*
	 * GUI에 Rect 예외영역을 표시한다.
	 */
	public virtual void  OnGUI (){
		// Only rect2 and rect3 are drawn; rect1 stays invisible.
		GUI.Box(rect2,"");
		GUI.Box(rect3,"");
	}
	/*
	 * 기준 해상도 에서 Rect들을 변환시키는 함수
	 */
	public virtual float  getX (float valX){
		// Maps an x value from an 800-wide reference to the screen: 400 on a 1600-pixel-wide
		// screen gives 800.
		float percent = valX / 800 * 100;
		return (percent / 100 * Screen.width);
	}
	
	public virtual float  getY (float valY){
		float percent = valY / 480 * 100;
		return (percent / 100 * Screen.height);
	}
}
