/*
 * On start, shows the PC icon set and hides the console set.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour {

    public GameObject ConsoleIcons, PCIcons;

    void Start () {
        ConsoleIcons.SetActive(false);
        PCIcons.SetActive(true);
    }
}
