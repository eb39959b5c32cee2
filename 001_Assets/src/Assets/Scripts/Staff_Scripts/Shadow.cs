/*
 * Turns on shadow casting and shadow receiving for the attached Renderer when the object starts.
 */
using UnityEngine;

public class Shadow : MonoBehaviour
{

    public bool receiveShadows;

    // Use this for initialization
    void Start()
    {
        GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
        GetComponent<Renderer>().receiveShadows = true;
    }
}
