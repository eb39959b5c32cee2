/*
 * Keeps the first instance alive across scene loads and destroys any later copy when it awakes.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour {

    static DoNotDestroy DONT_DESTROY;

    private void Awake(){
        if(!DONT_DESTROY){
            DONT_DESTROY = this;
        }
        else{
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }   
}
