using UnityEngine;

public class Crossword_NewWords : MonoBehaviour
{
    public GameObject CrossWordObject;
    Crossword_Minigame CROSSWORD_MINIGAME;
    // Start is called before the first frame update
    void Start()
    {
        CROSSWORD_MINIGAME = CrossWordObject.GetComponent<Crossword_Minigame>();
    }

    /// <summary>
    /// Relay to the minigame. It only works after Start has cached the component.
    /// </summary>
    public void NewWords(){
        CROSSWORD_MINIGAME.NewWords();
    }
}
