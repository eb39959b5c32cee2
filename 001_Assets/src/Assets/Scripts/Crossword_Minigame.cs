/*
 * Runs a vowel crossword round. NewWords randomly picks one of two grid layouts and one of five
 * vowels, then loads that vowel's pair of word lists from text assets. It shows one random across
 * word and one random down word that share that vowel. The vowel is stored as a code from 1 to 5,
 * and each Guess button method compares its own code with it, plays right or wrong feedback, then
 * blocks more guesses through answerGiven until NewWords runs again. Correct answers go through
 * DoForAllCorrect, which raises the round score and the shared concentration stat.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DrabeLia.UI;
using DrabeLia.Achievements;
using Resources2DDL;

public class Crossword_Minigame : MonoBehaviour {
    public EventSystem eventSystem;
    public Text AcrossWord;
    public Text DownWord;
    public Text HighScore;
    public Text AcrossWord2;
    public Text DownWord2;
    public GameObject HighScoreText;
    public GameObject AButton;
    public GameObject CrosswordShape1;
    public GameObject CrosswordShape2;
    public GameObject AnswerButtons;
    /// <summary>
    /// Static, so the current streak is shared by every instance. OnEnable sets it back to zero
    /// each time the minigame opens, and DoForAllCorrect is the only place here that raises it.
    /// </summary>
    public static int CrosswordScore;
    public string[] wordLines_Across;
    public string[] wordLines_Down;
    public GameObject ConcentrateTextBonus;
    public GameObject NavButtonsParent;
    /// <summary>
    /// Set by the first guess of a round so that later button presses do nothing; only NewWords
    /// clears it.
    /// </summary>
    bool answerGiven;
    /// <summary>
    /// Makes Update select the A button once per enable instead of every frame; OnEnable clears it.
    /// </summary>
    bool AButton_Selected;

    /// <summary>
    /// Word lists for the first layout. Each vowel has a seven-letter list and a five-letter list,
    /// and both lists of one vowel are loaded together so the across and down words share that
    /// vowel. The text is split on '\n', so each line of an asset is one candidate entry.
    /// </summary>
    public TextAsset SevenLetter_SixthLetterA;
    public TextAsset FiveLetter_ThirdLetterA;
    public TextAsset SeventhLetter_SixthLetterE;
    public TextAsset FiveLetter_ThirdLetterE;
    public TextAsset SeventhLetter_SixthLetterI;
    public TextAsset FiveLetter_ThirdLetterI;
    public TextAsset SeventhLetter_SixthLetterO;
    public TextAsset FiveLetter_ThirdLetterO;
    public TextAsset SeventhLetter_SixthLetterU;
    public TextAsset FiveLetter_ThirdLetterU;

    /// <summary>
    /// Word lists for the second layout, paired per vowel the same way as the first set.
    /// </summary>
    public TextAsset SevenLetter_SecondLetterA;
    public TextAsset FiveLetter_FourthLetterA;
    public TextAsset SevenLetter_SecondLetterE;
    public TextAsset FiveLetter_FourthLetterE;
    public TextAsset SevenLetter_SecondLetterI;
    public TextAsset FiveLetter_FourthLetterI;
    public TextAsset SevenLetter_SecondLetterO;
    public TextAsset FiveLetter_FourthLetterO;
    public TextAsset SevenLetter_SecondLetterU;
    public TextAsset FiveLetter_FourthLetterU;

    public GameObject RoomBG;
    Animator RoomBG_Ani;
    Animator AnswerButtonsAni;
    int newWordLine;
    int random1;
    int random2;
    int random3;
    int random4;
    string clueWord;
    string correctWord;
    /// <summary>
    /// Code of the vowel for the current round: 1 A, 2 E, 3 I, 4 O, 5 U. It is 0 only between the
    /// reset in NewWords and the branch that sets it.
    /// </summary>
    int correctAnswer;
    int points;
    ButtonControl _AButtonSelectable;

    // Start is called before the first frame update
    void Start () {
        // Caches the animators and the A button before the first round is drawn, since NewWords
        // and the guess methods use them.
        RoomBG_Ani = RoomBG.GetComponent<Animator> ();
        AnswerButtonsAni = AnswerButtons.GetComponent<Animator> ();
        _AButtonSelectable = AButton.GetComponent<ButtonControl> ();

        // With the mouse cursor hidden, input comes from keys or a pad, so a button must hold
        // focus for UI navigation to work.
        if (OptionManager.CursorVisible == false) {
            _AButtonSelectable.Select ();
        }

        // On the first activation OnEnable has already run and drawn a round, so this call
        // replaces it with a fresh one.
        NewWords ();
    }

    /// <summary>
    /// Runs each time the minigame is shown: clears the focus flag, shows the high score label,
    /// draws a round and starts the score from zero against the stored high score.
    /// </summary>
    void OnEnable () {
        AButton_Selected = false;
        HighScoreText.SetActive (true);
        RoomBG_Ani = RoomBG.GetComponent<Animator> ();
        AnswerButtonsAni = AnswerButtons.GetComponent<Animator> ();
        _AButtonSelectable = AButton.GetComponent<ButtonControl> ();

        if (OptionManager.CursorVisible == false) {
            _AButtonSelectable.Select ();
        }

        NewWords ();
        HighScore.text = ": " + StatManager.CrosswordHighScore;
        CrosswordScore = 0;
    }

    /// <summary>
    /// Hides the label that OnEnable showed, so it is visible only while the minigame is active.
    /// </summary>
    void OnDisable () {
        HighScoreText.SetActive (false);
    }

    /// <summary>
    /// If the cursor is hidden when the minigame is enabled, or becomes hidden later, the A button
    /// is selected on the first such frame and then left alone.
    /// </summary>
    void Update () {
        if (OptionManager.CursorVisible == false) {
            if (AButton_Selected == false) {
                _AButtonSelectable.Select ();
                AButton_Selected = true;
            }
        }
    }

    /// <summary>
    /// Draws a new round. Random.Range with int arguments excludes the upper bound, so random1 is 0
    /// or 1 (the layout) and random2 is 0 to 4 (the vowel). For example, random1 = 1 and random2 =
    /// 3 loads the O lists for the second layout and sets correctAnswer to 4, so only GuessO counts
    /// as correct. Clearing answerGiven here is what reopens the guess buttons.
    /// </summary>
    public void NewWords () {
        random1 = Random.Range (0, 2);
        correctAnswer = 0;
        answerGiven = false;

        if (random1 == 0) {
            // Only one grid shape is visible at a time, and the text fields of the other shape are
            // blanked below so the hidden shape keeps no old words.
            CrosswordShape1.SetActive (true);
            CrosswordShape2.SetActive (false);

            //SIXTH LETTER A PUZZLE----------------------------------------------
            random2 = Random.Range (0, 5);

            if (random2 == 0) {
                wordLines_Across = SevenLetter_SixthLetterA.text.Split ('\n');
                wordLines_Down = FiveLetter_ThirdLetterA.text.Split ('\n');
                correctAnswer = 1;
            }
            //SIXTH LETTER E PUZZLE---------------------------------------------
            if (random2 == 1) {
                wordLines_Across = SeventhLetter_SixthLetterE.text.Split ('\n');
                wordLines_Down = FiveLetter_ThirdLetterE.text.Split ('\n');
                correctAnswer = 2;
            }
            //SIXTH LETTER I PUZZLE---------------------------------------------
            if (random2 == 2) {
                wordLines_Across = SeventhLetter_SixthLetterI.text.Split ('\n');
                wordLines_Down = FiveLetter_ThirdLetterI.text.Split ('\n');
                correctAnswer = 3;
            }
            //SIXTH LETTER O PUZZLE---------------------------------------------
            if (random2 == 3) {
                wordLines_Across = SeventhLetter_SixthLetterO.text.Split ('\n');
                wordLines_Down = FiveLetter_ThirdLetterO.text.Split ('\n');
                correctAnswer = 4;
            }
            //SIXTH LETTER U PUZZLE---------------------------------------------
            if (random2 == 4) {
                wordLines_Across = SeventhLetter_SixthLetterU.text.Split ('\n');
                wordLines_Down = FiveLetter_ThirdLetterU.text.Split ('\n');
                correctAnswer = 5;
            }

            // start of randomization of words for both questions (for answer options)
            random3 = Random.Range (0, 15);
            // random3 and random4 index 0 to 14, so each first-layout list needs at least 15 lines
            // or the lookup throws IndexOutOfRangeException.
            AcrossWord.text = wordLines_Across [random3];
            AcrossWord2.text = "";

            random4 = Random.Range (0, 15);
            DownWord.text = wordLines_Down[random4];
            DownWord2.text = "";
            // end of randomization of words for both questions (for answe options)
        }
        //-=-=-=-=-=-=-=-=-=-= END OF CROSSWORD 1 -=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-=-

        if (random1 == 1) {
            CrosswordShape1.SetActive (false);
            CrosswordShape2.SetActive (true);

            random2 = Random.Range (0, 5);
            correctAnswer = 0;

            if (random2 == 0) {
                wordLines_Across = SevenLetter_SecondLetterA.text.Split ('\n');
                wordLines_Down = FiveLetter_FourthLetterA.text.Split ('\n');
                correctAnswer = 1;
            }
            //SECOND LETTER E PUZZLE ---------------------------------------------
            if (random2 == 1) {
                wordLines_Across = SevenLetter_SecondLetterE.text.Split ('\n');
                wordLines_Down = FiveLetter_FourthLetterE.text.Split ('\n');
                correctAnswer = 2;
            }
            //SECOND LETTER I PUZZLE---------------------------------------------
            if (random2 == 2) {
                wordLines_Across = SevenLetter_SecondLetterI.text.Split ('\n');
                wordLines_Down = FiveLetter_FourthLetterI.text.Split ('\n');
                correctAnswer = 3;
            }
            //SECOND LETTER O PUZZLE----------------------------------------------
            if (random2 == 3) {
                wordLines_Across = SevenLetter_SecondLetterO.text.Split ('\n');
                wordLines_Down = FiveLetter_FourthLetterO.text.Split ('\n');
                correctAnswer = 4;
            }
            //SECOND LETTER U PUZZLE ---------------------------------------------
            if (random2 == 4) {
                wordLines_Across = SevenLetter_SecondLetterU.text.Split ('\n');
                wordLines_Down = FiveLetter_FourthLetterU.text.Split ('\n');
                correctAnswer = 5;
            }

            // The second layout draws indexes 0 to 17, so its lists need at least 18 lines each.
            // Its words go into the second pair of text fields while the first pair is cleared.
            random3 = Random.Range (0, 18);
            AcrossWord.text = "";
            AcrossWord2.text = wordLines_Across [random3];
            random4 = Random.Range (0, 18);
            DownWord.text = "";
            DownWord2.text = wordLines_Down[random4];
        }
    }
    // end of randomization of words for both questions (for answe options)

    private void DoForAllCorrect () {
        // Shared reward for any correct guess. It needs an active object named TypingS3 with an
        // AudioSource, since GameObject.Find returns only active objects and a null result makes
        // this line throw.
        GameObject.Find ("TypingS3").GetComponent<AudioSource> ().Play ();
        RoomBG_Ani.SetTrigger ("ChoiceMade");

        // With tieOption 8 the gain is tripled and also counted in Cumulative_NC; otherwise it is
        // doubled and IdleBonus is cleared. For example, with ConcentrateValue 5 the gain is 15 in
        // the first case and 10 in the second.
        if (StatManager.tieOption == 8) {
            StatManager.GM += StatManager.ConcentrateValue * 3;
            StatManager.Cumulative_NC += StatManager.ConcentrateValue * 3; //Cumulative
        }
        else {
            ActivityManager.IdleBonus = false;
            StatManager.GM += StatManager.ConcentrateValue * 2;
        }

        CrosswordScore++;

        // Only the label changes here: once the streak reaches the stored high score, each further
        // correct answer shows the streak as the high score, while StatManager.CrosswordHighScore
        // itself is left as it is.
        if (CrosswordScore >= StatManager.CrosswordHighScore) {
            HighScore.text = ": " + CrosswordScore;
        }
        // Spawns the bonus popup under the navigation buttons. Passing false to SetParent keeps
        // the prefab's local position and scale rather than its world position.
        GameObject thoughtBubble = Instantiate (ConcentrateTextBonus) as GameObject;
        thoughtBubble.transform.SetParent (NavButtonsParent.transform, false);
    }

    // ANSWER BUTTONS 
    public void GuessA () {
        // A wrong guess costs 20 stress and fires the trigger of the right vowel so the player
        // sees the answer. Either way answerGiven is set, so a second press before NewWords does
        // nothing.
        if (answerGiven == false) {

            if (correctAnswer == 1) {
                DoForAllCorrect ();
                AnswerButtonsAni.SetTrigger ("AnswerA");
            }
            else {
                RoomBG_Ani.SetTrigger ("Incorrect");
                GameObject.Find ("Cancel").GetComponent<AudioSource> ().Play ();
                StatManager.stress += 20;

                if (correctAnswer == 2) {
                    AnswerButtonsAni.SetTrigger ("AnswerE");
                }
                if (correctAnswer == 3) {
                    AnswerButtonsAni.SetTrigger ("AnswerI");
                }
                if (correctAnswer == 4) {
                    AnswerButtonsAni.SetTrigger ("AnswerO");
                }
                if (correctAnswer == 5) {
                    AnswerButtonsAni.SetTrigger ("AnswerU");
                }
            }
            answerGiven = true;
        }
    }

    /// <summary>
    /// Same pattern as GuessA with E as code 2: the method tests its own code first, then reveals
    /// whichever of the other four codes is set.
    /// </summary>
    public void GuessE () {
        if (answerGiven == false) {

            if (correctAnswer == 2) {
                DoForAllCorrect ();
                AnswerButtonsAni.SetTrigger ("AnswerE");
            }
            else {
                RoomBG_Ani.SetTrigger ("Incorrect");
                GameObject.Find ("Cancel").GetComponent<AudioSource> ().Play ();
                StatManager.stress += 20;
                if (correctAnswer == 1) {
                    AnswerButtonsAni.SetTrigger ("AnswerA");
                }
                if (correctAnswer == 3) {
                    AnswerButtonsAni.SetTrigger ("AnswerI");
                }
                if (correctAnswer == 4) {
                    AnswerButtonsAni.SetTrigger ("AnswerO");
                }
                if (correctAnswer == 5) {
                    AnswerButtonsAni.SetTrigger ("AnswerU");
                }
            }
            answerGiven = true;
        }
    }

    public void GuessI () {
        if (answerGiven == false) {
            if (correctAnswer == 3) {
                DoForAllCorrect ();
                AnswerButtonsAni.SetTrigger ("AnswerI");
            }
            else {
                RoomBG_Ani.SetTrigger ("Incorrect");
                GameObject.Find ("Cancel").GetComponent<AudioSource> ().Play ();
                StatManager.stress += 20;
                if (correctAnswer == 1) {
                    AnswerButtonsAni.SetTrigger ("AnswerA");
                }
                if (correctAnswer == 2) {
                    AnswerButtonsAni.SetTrigger ("AnswerE");
                }
                if (correctAnswer == 4) {
                    AnswerButtonsAni.SetTrigger ("AnswerO");
                }
                if (correctAnswer == 5) {
                    AnswerButtonsAni.SetTrigger ("AnswerU");
                }
            }
            answerGiven = true;
        }
    }

    /// <summary>
    /// Same pattern with O as code 4.
    /// </summary>
    public void GuessO () {
        if (answerGiven == false) {
            if (correctAnswer == 4) {
                DoForAllCorrect ();
                AnswerButtonsAni.SetTrigger ("AnswerO");
            }
            else {
                RoomBG_Ani.SetTrigger ("Incorrect");
                GameObject.Find ("Cancel").GetComponent<AudioSource> ().Play ();
                StatManager.stress += 20;
                if (correctAnswer == 1) {
                    AnswerButtonsAni.SetTrigger ("AnswerA");
                }
                if (correctAnswer == 2) {
                    AnswerButtonsAni.SetTrigger ("AnswerE");
                }
                if (correctAnswer == 3) {
                    AnswerButtonsAni.SetTrigger ("AnswerI");
                }
                if (correctAnswer == 5) {
                    AnswerButtonsAni.SetTrigger ("AnswerU");
                }
            }
            answerGiven = true;
        }
    }

    /// <summary>
    /// Same pattern with U as code 5.
    /// </summary>
    public void GuessU () {
        if (answerGiven == false) {
            if (correctAnswer == 5) {
                DoForAllCorrect ();
                AnswerButtonsAni.SetTrigger ("AnswerU");
            }
            else {
                RoomBG_Ani.SetTrigger ("Incorrect");
                GameObject.Find ("Cancel").GetComponent<AudioSource> ().Play ();
                StatManager.stress += 20;
                if (correctAnswer == 1) {
                    AnswerButtonsAni.SetTrigger ("AnswerA");
                }
                if (correctAnswer == 2) {
                    AnswerButtonsAni.SetTrigger ("AnswerE");
                }
                if (correctAnswer == 3) {
                    AnswerButtonsAni.SetTrigger ("AnswerI");
                }
                if (correctAnswer == 4) {
                    AnswerButtonsAni.SetTrigger ("AnswerO");
                }
            }
            answerGiven = true;
        }
    }

}
