/*
 * Moves this object sideways at 2.5 units a second, to the right in the two named left-hemisphere
 * scenes and to the left in every other scene. It destroys itself when it enters a trigger tagged
 * DestroyStaff.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CleaningRobotManager : MonoBehaviour
{
    private bool moveRight;

    void Start()
    {
        if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom" || SceneManager.GetActiveScene().name == "6_LeftHemisphereTop")
        {
            moveRight = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (moveRight)
        {
            // Scaled by deltaTime, so the speed is the same at any frame rate.
            transform.Translate(Time.deltaTime * 2.5f, 0, 0);
        }
        else
        {
            transform.Translate(-Time.deltaTime * 2.5f, 0, 0);
        }
        }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "DestroyStaff")
        {
            Destroy(this.gameObject);
        }
    }
}
