/*
 * Hides the dead bodies object at Start when task t003 is flagged as cleared but not complete.
 */
using UnityEngine;

public class DisableDeadBodies : MonoBehaviour
{
    public GameObject DeadBodies;

    private void Start(){
        if(JobManager.t003_ClearedButNotComplete){
            DeadBodies.SetActive(false);
        }
    }

    private void Update(){
        
    }
}
