using UnityEngine;

public class AutoZoom : MonoBehaviour 
{

    public float MemoZoom;

    // Use this for initialization
    void Start () 
    {
        MemoZoom = transform.localScale.x;
    }

    // Update is called once per frame
    void Update () 
    {
        float value = Mathf.Sin(Time.time*2)*0.05f;
        transform.localScale = new Vector3(MemoZoom+value,MemoZoom+value,MemoZoom+value);
    }
}
