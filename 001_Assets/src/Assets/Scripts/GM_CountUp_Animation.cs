using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The GM counter (on "ScoreText"): when GM changes, the number counts up (or down) to StatManager.GM
/// instead of jumping there.
/// </summary>
public class GM_CountUp_Animation : MonoBehaviour
{
    public float CountTime = 0.5f;  // seconds a count takes, whatever the amount

    Text _Text;
    float _Shown;
    int _Target;
    float _Rate;

    void Awake()
    {
        _Text = GetComponent<Text>();
        _Shown = _Target = StatManager.GM;
        _Text.text = "" + _Target;
    }

    void Update()
    {
        if (_Shown != _Target)
        {
            _Shown = Mathf.MoveTowards(_Shown, _Target, _Rate * Time.deltaTime);
            _Text.text = "" + Mathf.RoundToInt(_Shown);
        }
    }

    // Sets the value to count to: GM after the change.
    public void UpdateGMAfterValues()
    {
        _Target = StatManager.GM;
        _Rate = Mathf.Max(Mathf.Abs(_Target - _Shown) / CountTime, 1f);
    }

    // Starts counting from the number on screen to the current GM.
    public void UpdateScoreDisplay()
    {
        UpdateGMAfterValues();
    }

    public void FadeTextOut()
    {
        StartCoroutine(FadeOut());
    }

    IEnumerator FadeOut()
    {
        Color c = _Text.color;
        while (c.a > 0f)
        {
            c.a = Mathf.Max(c.a - Time.deltaTime, 0f);
            _Text.color = c;
            yield return null;
        }
    }
}
