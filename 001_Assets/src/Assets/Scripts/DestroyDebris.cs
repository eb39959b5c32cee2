using UnityEngine;

public class DestroyDebris : MonoBehaviour
{
    public GameObject Debris;

    // Start is called before the first frame update
    void Start()
    {
        // Checked only when the scene starts, so debris stays until the next load.
        if(JobManager.t012_ClearedButNotComplete){
            Destroy(Debris);
        }
    }
}
