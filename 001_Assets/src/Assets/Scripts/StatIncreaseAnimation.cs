using UnityEngine;

/// <summary>
/// The stat message of the activity results screen (on "Activity Results Screen"); the SP slider counts up
/// while playStatMessageAni is set.
/// </summary>
public class StatIncreaseAnimation : MonoBehaviour
{
    public bool playStatMessageAni;
}
