/*
 * Static values shared across minigame objects; spawn speed starts at 1.
 */
using UnityEngine;

public class MiniGameValues : MonoBehaviour {

    public static int score;
    public static float instantiateSpeed = 1f;
}
