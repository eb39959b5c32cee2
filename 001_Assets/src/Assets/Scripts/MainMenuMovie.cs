using UnityEngine;

/// <summary>
/// Start is empty, so this component currently has no effect.
/// </summary>
public class MainMenuMovie : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}
