using UnityEngine;

/// <summary>
/// Ted's wardrobe (on "WARDROBE"). While it is open the room ignores Apply and Cancel.
/// </summary>
public class WardrobeManager : MonoBehaviour
{
    public static bool WardrobeActive;
}
