using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the tutorial's hint for the current step (Constant.tutorialSteps).
/// </summary>
public class HintManager : MonoBehaviour
{
    [SerializeField]
    Text hintText;
    [SerializeField]
    string[] hints;

    void Start()
    {
        ShowHint();
    }

    public void UpdateHint()
    {
        Constant.tutorialSteps++;
        ShowHint();
    }

    void ShowHint()
    {
        hintText.text = hints[Constant.tutorialSteps];
    }
}
