/*
 * Drags a camera sideways with the mouse inside a horizontal band of the screen, then lets it
 * glide after release. Start places the camera by the current level and measures world units per
 * pixel. Update turns mouse movement into an offset, result, and clamps the camera between the two
 * limit objects' local x.
 */
using UnityEngine;

public class CameraScroll : MonoBehaviour {
	
public GameObject TheCamera;
public GameObject leftLimit;
public GameObject rightLimit;
public float LimitY1 = 0.2f;
public float LimitY2 = 0.7f;
public bool inverse;

private Vector3 initPosition;
private Vector3 _lastMousePosition;
private Vector3 _firstMousePosition;
private float _timer;
private float _xDistance;
private float result;
private float limit;
private Vector3 pixelRatio;
private GameObject GUICamera;

// Use this for initialization
void Start(){
	GUICamera=GameObject.Find("GUI Camera");
	Vector3 CameraPos = TheCamera.camera.transform.position;
	TheCamera.camera.transform.position = new Vector3((GameGlobal.CurrentLevel)*1.85f,CameraPos.y, CameraPos.z);
	initPosition = TheCamera.camera.transform.position;
	pixelRatio=getPixelRatio();
	
}
/// <summary>
/// Steps one pixel inward from this object's screen position on each axis and maps that back to the
/// world. The camera-space gap is about the world size of one pixel.
/// </summary>
private Vector3 getPixelRatio(){
    Vector3 vPixelPosition = Camera.main.WorldToScreenPoint( this.transform.position );
    if ( vPixelPosition.x > 0 ){
        vPixelPosition -= Vector3.right;
    }
    else{
        vPixelPosition += Vector3.right;
    }
    if ( vPixelPosition.y > 0 ){
        vPixelPosition -= Vector3.up;
    }
    else{
        vPixelPosition += Vector3.up;
    }
    Vector3 wPixelPosition = Camera.main.ScreenToWorldPoint( vPixelPosition );
 
    return Camera.main.transform.InverseTransformPoint( this.transform.position) - Camera.main.transform.InverseTransformPoint( wPixelPosition );
}


// Update is called once per frame
void Update () {
	// While the GUI camera sits at exactly this local y, scrolling is skipped for the frame.
	if(GUICamera.transform.localPosition.y==-10.34882f){
		return;
	}
	if(TheCamera != null){
		Vector3 viewportPoint = TheCamera.camera.ScreenToViewportPoint(Input.mousePosition);
		if(viewportPoint.y > LimitY1 && viewportPoint.y < LimitY2){
			if(Input.GetMouseButtonDown(0)){
				_lastMousePosition.x = viewportPoint.x;
				_firstMousePosition.x =viewportPoint.x;
				_timer = 0;
				limit = -rightLimit.transform.localPosition.x;
			}else if(Input.GetMouseButton(0)){
				if(_lastMousePosition.x != viewportPoint.x){
					_xDistance = viewportPoint.x - _lastMousePosition.x;
					// Viewport delta times Screen.width gives pixels, and pixelRatio.x turns them
					// into world units, halved. For example, 0.1 on an 800-pixel screen with ratio
					// 0.01 adds 0.4.
					result += _xDistance * Screen.width * pixelRatio.x/2;
				}
				_lastMousePosition.x = viewportPoint.x;
				_timer += Time.deltaTime;
			}else if(Input.GetMouseButtonUp(0)){
				if(viewportPoint.x - _lastMousePosition.x == 0){
					_xDistance = 0.0f;
				}
				// A release within 0.2 s that moved under 5 pixels counts as a tap: it gives no
				// glide and no camera move this frame.
				if(_timer <= 0.2f && Mathf.Abs(_firstMousePosition.x - viewportPoint.x) * Screen.width < 5){
					_xDistance = 0.0f;
					return;
				}
			}else{
				if(result < leftLimit.transform.localPosition.x && result > limit){
					if(_xDistance != 0){
						result += _xDistance * 0.4f;
						// Each frame the speed loses four times its value per second, and it is
						// zeroed once it falls between -1 and 1.
						_xDistance -= (_xDistance * 4) * Time.deltaTime;
						if(_xDistance >= -1 && _xDistance <= 1){
							_xDistance = 0;
						}
					}
				}
			}
			if (Mathf.Abs(result) < 0.05f) {
				result = 0.0f;
			}
			Vector3 _position = initPosition - new Vector3((inverse) ? -result : result, 0);
			if(_position.x < leftLimit.transform.localPosition.x){
				_position = new Vector3(leftLimit.transform.localPosition.x,_position.y,_position.z);
			}
			if(_position.x > rightLimit.transform.localPosition.x){
				_position = new Vector3(rightLimit.transform.localPosition.x,_position.y,_position.z);
			}
			TheCamera.camera.transform.position = _position;
		}
	}
}

}
