using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
    //This allows you to change the lifetime in the inspector
    public float lifetime;

    void Start()
    {
        // lifetime is in seconds, counted from Start rather than from instantiation.
        Destroy(gameObject, lifetime);
    }

}
