using UnityEngine;

public class BreakOn : MonoBehaviour 
{

    public float BreakVelocity;

    // Use this for initialization
    void Start () 
    {
        
    }   
    
    // Update is called once per frame
    void Update () 
    {
        
    }
}
