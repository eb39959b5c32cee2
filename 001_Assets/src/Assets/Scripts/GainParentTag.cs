using UnityEngine;

public class GainParentTag : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Copies the parent's tag so tag checks such as "Player" also match this child; it needs a
        // parent.
        tag = transform.parent.tag;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
