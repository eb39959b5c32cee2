/*
 * Destroys this object during Awake whenever TedWalking.FacingRight is true.
 */
using UnityEngine;

public class ConvoCharacterDeleteRight : MonoBehaviour
{
    void Awake()
    {
        if (TedWalking.FacingRight == true)
        {
            Destroy(gameObject);
        }
    }
}
