/*
 * Fills one row of the quiz list and wires its button to report that row's index.
 */
using TMPro;
using UnityEngine;

public class QuizEntry : MonoBehaviour
{
    [SerializeField] UnityEngine.UI.Button QuizButton;
    [SerializeField] TMP_Text NoText;
    [SerializeField] TMP_Text QuizNameText;
    [SerializeField] TMP_Text QuestionsText;

    public void Init(int index, string num, string quizname, string questions, UnityEngine.Events.UnityAction<int> OnQuizClickAction)
    {
        NoText.text = num;
        QuizNameText.text = quizname;
        QuestionsText.text = questions;

        // The delegate captures the index parameter, so each row's button passes its own position
        // to the callback.
        QuizButton.onClick.AddListener(
            delegate { OnQuizClickAction(index); }
        );
    }
}
