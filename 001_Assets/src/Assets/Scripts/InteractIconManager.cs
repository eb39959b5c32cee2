using UnityEngine;

/// <summary>
/// The task button prompt of the overworld rooms (on "Button Prompt Task"); TaskManager only looks it up.
/// </summary>
public class InteractIconManager : MonoBehaviour
{
}
