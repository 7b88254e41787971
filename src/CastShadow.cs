/*
 * Turns on shadow casting and shadow receiving for this object's renderer at start.
 */
using UnityEngine;

public class CastShadow : MonoBehaviour
{
    void Start()
    {
        renderer.castShadows = true;
        renderer.receiveShadows = true;
    }

    void Update()
    {

    }
}
