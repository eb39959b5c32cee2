using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;
using Resources2DDL;

/// <summary>
/// Drives the seven activity buttons on the control screen. Each has an Animator for its highlight
/// state and a ButtonControl for input, and all share one click sound.
/// </summary>
public class ControlScreenButtonManager : MonoBehaviour
{
    // Gameobjects
    public GameObject IdleActivity;
    public GameObject ReadActivity;
    public GameObject NapActivity;
    public GameObject ExcerciseActivity;
    public GameObject CrosswordActivity;
    public GameObject SudokuActivity;
    public GameObject MeditateActivity;

    // Animators
    Animator IdleAni;
    Animator ReadAni;
    Animator NapAni;
    Animator ExcerciseAni;
    Animator CrosswordAni;
    Animator SudokuAni;
    Animator MeditateAni;

    // Audios
    AudioSource buttonClick;

    // Buttons
    ButtonControl _Idle;
    ButtonControl _Read;
    ButtonControl _Nap;
    ButtonControl _Excercise;
    ButtonControl _Crossword;
    ButtonControl _Sudoku;
    ButtonControl _Meditate;

    void Start() {
        // gameobjects
        IdleAni = IdleActivity.GetComponent<Animator>();
        ReadAni = ReadActivity.GetComponent<Animator>();
        NapAni = NapActivity.GetComponent<Animator>();
        ExcerciseAni = ExcerciseActivity.GetComponent<Animator>();
        CrosswordAni = CrosswordActivity.GetComponent<Animator>();
        SudokuAni = SudokuActivity.GetComponent<Animator>();
        MeditateAni = MeditateActivity.GetComponent<Animator>();

        // buttons
        _Idle = IdleActivity.GetComponent<ButtonControl>();
        _Read = ReadActivity.GetComponent<ButtonControl>();
        _Nap = NapActivity.GetComponent<ButtonControl>();
        _Excercise = ExcerciseActivity.GetComponent<ButtonControl>();
        _Crossword = CrosswordActivity.GetComponent<ButtonControl>();
        _Sudoku = SudokuActivity.GetComponent<ButtonControl>();
        _Meditate = MeditateActivity.GetComponent<ButtonControl>();

        // audios
        buttonClick = GameObject.Find("TypingS4").GetComponent<AudioSource>();
    }

// interactable

    public void SetInteractable(bool state) {
        // All seven buttons are switched together; none can be locked on its own.
        _Idle.interactable = state;
		_Read.interactable = state;
		_Nap.interactable = state;
		_Excercise.interactable = state;
		_Crossword.interactable = state;
		_Sudoku.interactable = state;
		_Meditate.interactable = state;
    }

// read

    public void HighlightRead() {
        // "Highlighted" and "Normal" must match the trigger parameters in each button's Animator
        // controller.
        ReadAni.SetTrigger("Highlighted");
        // if left click, play audio (don't play on right click as it changes the state one)
        if (!OptionManager.CursorVisible){buttonClick.Play();}
    }
    public void NormalRead() {
        // Returning to normal plays no sound; only highlighting does.
        ReadAni.SetTrigger("Normal");
    }

// idle

    public void HighlightIdle() {
        IdleAni.SetTrigger("Highlighted");
        // if left click, play audio (don't play on right click as it changes the state one)
        if (!OptionManager.CursorVisible){buttonClick.Play();}
    }
    public void NormalIdle() {
        IdleAni.SetTrigger("Normal");
    }

// nap

    public void HighlightNap() {
        NapAni.SetTrigger("Highlighted");
        // if left click, play audio (don't play on right click as it changes the state one)
        if (!OptionManager.CursorVisible){buttonClick.Play();}
    }
    public void NormalNap() {
        NapAni.SetTrigger("Normal");
    }

// excercise

    public void HighlightExcercise() {
        ExcerciseAni.SetTrigger("Highlighted");
        // if left click, play audio (don't play on right click as it changes the state one)
        if (!OptionManager.CursorVisible){buttonClick.Play();}
    }
    public void NormalExcercise() {
        ExcerciseAni.SetTrigger("Normal");
    }

// crossword

    public void HighlightCrossword() {
        CrosswordAni.SetTrigger("Highlighted");
        // if left click, play audio (don't play on right click as it changes the state one)
        if (!OptionManager.CursorVisible){buttonClick.Play();}
    }
    public void NormalCrossword() {
        CrosswordAni.SetTrigger("Normal");
    }

// sudoku

    public void HighlightSudoku() {
        SudokuAni.SetTrigger("Highlighted");
        // if left click, play audio (don't play on right click as it changes the state one)
        if (!OptionManager.CursorVisible){buttonClick.Play();}
    }
    public void NormalSudoku() {
        SudokuAni.SetTrigger("Normal");
    }

// meditate

    public void HighlightMeditate() {
        MeditateAni.SetTrigger("Highlighted");
        // if left click, play audio (don't play on right click as it changes the state one)
        if (!OptionManager.CursorVisible){buttonClick.Play();}
    }
    public void NormalMeditate() {
        MeditateAni.SetTrigger("Normal");
    }
}
