/*
 * Moves this object along x so its edge sits Marging world units inside the left or right side of
 * cam's view. This happens once in Awake, and ExecuteInEditMode makes it run in the editor too.
 * The depth used for the edge point is the z gap to the main camera.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoResolution2 : MonoBehaviour 
{

    public Camera cam;
    public float Marging;

    public enum Alignment
    {
        Left, Right, None
    }

    public Alignment alignment = Alignment.None;

    Vector3 screenPosition = new Vector3(0f,0f,0f);

    void Awake ()
    {
        float halfWidth = 0f;
        // With no renderer the half width stays 0, so the object's centre, not its edge, is placed
        // at the margin.
        if(renderer != null)
        {
            halfWidth = renderer.bounds.size.x/2f;
        }
        if(alignment==Alignment.Left)
        {
            screenPosition = new Vector3(0f,0f,Mathf.Abs(Camera.main.transform.position.z-transform.position.z));
            Vector3 source = cam.ViewportToWorldPoint(screenPosition);
            transform.position = new Vector3(source.x+Marging+halfWidth, transform.position.y, transform.position.z);
        }else if(alignment==Alignment.Right)
        {
            screenPosition = new Vector3(1f,1f,Mathf.Abs(Camera.main.transform.position.z-transform.position.z));
            Vector3 source = cam.ViewportToWorldPoint(screenPosition);
            transform.position = new Vector3(source.x-Marging-halfWidth, transform.position.y, transform.position.z);
        }
        
    }

    void Update()
    {
        
    }



}
