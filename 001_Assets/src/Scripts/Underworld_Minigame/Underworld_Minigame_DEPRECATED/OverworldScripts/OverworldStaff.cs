/*
 * At Start, places or hides dead-staff objects according to the active scene name and
 * JobManager.t003_ClearedButNotComplete. While that flag is false, fresh copies are spawned at
 * marker transforms: DeadStaff3 and DeadStaff2 in 6_Bridge, DeadStaff1 in 6_Atrium and
 * 6_RightHemisphereBottom. While it is true, one referenced object is deactivated instead:
 * DeadStaff1 in 6_Bridge, DeadStaff2 in 6_Atrium, DeadStaff3 in 6_RightHemisphereBottom. Other
 * scenes are left untouched.
 */
using UnityEngine;

public class OverworldStaff : MonoBehaviour
{
    public GameObject DeadStaff1;
    public GameObject DeadStaff2;
    public GameObject DeadStaff3;
    public Transform DeadStaff_AtriumBottom;
    public Transform DeadStaff_AtriumTopLeft;
    public Transform LeftScreenTransform;
    public CharacterDialogueManager CHAR_DIAG_MANAGER;

    // Start is called before the first frame update
    void Start()
    {
        GameObject Dialmanager = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = Dialmanager.GetComponent<CharacterDialogueManager>();
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "6_Bridge")
        {
            if (JobManager.t003_ClearedButNotComplete == false)
            {
                GameObject Dead3 = Instantiate(DeadStaff3) as GameObject;
                // Instantiate without a parent makes a root object, so setting localPosition to
                // the marker's world position places the copy exactly there.
                Dead3.transform.localPosition = DeadStaff_AtriumTopLeft.position;
                GameObject Dead2 = Instantiate(DeadStaff2) as GameObject;
                Dead2.transform.localPosition = DeadStaff_AtriumBottom.position;
            }
            if (JobManager.t003_ClearedButNotComplete == true)
            {
                DeadStaff1.SetActive(false);
            }
        }
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "6_Atrium")
        {
            if (JobManager.t003_ClearedButNotComplete == false)
            {
                GameObject Dead1 = Instantiate(DeadStaff1) as GameObject;
                Dead1.transform.localPosition = DeadStaff_AtriumBottom.position;
            }
            if (JobManager.t003_ClearedButNotComplete == true)
            {
                DeadStaff2.SetActive(false);
            }
        }
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "6_RightHemisphereBottom")
        {
            if (JobManager.t003_ClearedButNotComplete == false)
            {
                GameObject Dead1 = Instantiate(DeadStaff1) as GameObject;
                Dead1.transform.localPosition = DeadStaff_AtriumBottom.position;
            }
            if (JobManager.t003_ClearedButNotComplete == true)
            {
                DeadStaff3.SetActive(false);
            }
        }
    }
}
