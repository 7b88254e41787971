/*
 * On the frame the left button goes down, CameraScrollX jumps to the world point under the mouse
 * as its own camera sees it. On every other frame TouchOrigin records its local position.
 */
using UnityEngine;

public class CameraScrollXX : MonoBehaviour 
{

    public GameObject CameraScrollX;
    public Vector2 ScreenLimitation;
    public Vector3 TouchOrigin;

    // Use this for initialization
    void Start () 
    {
        
    }

    // Update is called once per frame
    void Update () 
    {
        Vector3 ScreenVector = CameraScrollX.camera.ScreenToWorldPoint(Input.mousePosition);
        if(!Input.GetMouseButtonDown(0)){TouchOrigin = CameraScrollX.transform.localPosition;}
        if(Input.GetMouseButtonDown(0)){CameraScrollX.transform.localPosition = ScreenVector;}
    }
}
