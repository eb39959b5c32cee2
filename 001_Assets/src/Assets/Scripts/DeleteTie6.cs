/*
 * Removes this object once tie 6 is collected, checked in Start and then every frame.
 */
using UnityEngine;

public class DeleteTie6 : MonoBehaviour
{
    void Start(){
        if(TieManager.tie6_collected == true){
            Destroy(this.gameObject);
        }           
    }

    void Update(){
        if(TieManager.tie6_collected == true){
            Destroy(this.gameObject);
        }
    }
}
