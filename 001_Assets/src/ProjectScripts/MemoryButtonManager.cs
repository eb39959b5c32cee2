using UnityEngine;
using UnityEngine.UI;

using DrabeLia.UI;

public class MemoryButtonManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
   
    }
   
}
