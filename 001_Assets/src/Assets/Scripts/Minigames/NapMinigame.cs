/*
 * Puts one trigger-circle prefab under NapParent at start, and puts another each time a circle
 * calls Spawn after a successful press.
 */
using UnityEngine;
using UnityEngine.UI;
using Resources2DDL;

public class NapMinigame: MonoBehaviour
{

    public GameObject NapParent;
    public GameObject TriggerCirclePrefab;

    void Start ()
    {
        Spawn();
    }

    public void Spawn ()
    {
        var circle = (GameObject)Instantiate(TriggerCirclePrefab);
        circle.transform.parent = NapParent.transform;
        // The offset is local to NapParent, so the new circle moves with the parent.
        circle.transform.localPosition = new Vector3(-0.0015f, 0.0013f, 0f);
    }
}
