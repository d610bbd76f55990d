/*
 * Plays the selected quiz one question at a time and adds a point whenever the chosen toggle
 * matches the stored correct index, then passes the total to the results scene. Next is shown on
 * every question but the last, where Submit replaces it, so each question is scored exactly once.
 * An empty quiz sends the user straight back to the details scene.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class _5_Quiz_Preview : MonoBehaviour
{
    List<MCQQuestion> questions;
    /// <summary>
    /// currentIndex is the zero-based question on screen; score counts the correct answers so far.
    /// </summary>
    int currentIndex, score;

    [SerializeField] TMP_Text QuestionNum_Text, QuestionDesc_TMP_Text;
    [SerializeField] TMP_Text Option1_Text, Option2_Text, Option3_Text;
    [SerializeField] ToggleGroup ToggleGroup;
    [SerializeField] Toggle Option1_Toggle, Option2_Toggle, Option3_Toggle;
    [SerializeField] Button Back_Btn, Next_Btn, Submit_Btn;


    private void Awake()
    {
        Back_Btn.onClick.AddListener(OnBackButtonClick);
        Next_Btn.onClick.AddListener(OnNextButtonClick);
        Submit_Btn.onClick.AddListener(OnSubmitButtonClick);
        Option1_Toggle.group = ToggleGroup;
        Option2_Toggle.group = ToggleGroup;
        Option3_Toggle.group = ToggleGroup;
    }

    private void Start()
    {
        if (Unity_Quiz.Instance.CurrentQuizIndex == -1)
        {
            Unity_Quiz.Instance.CurrentQuizIndex = Localdatabase.Instance.GetQuizes().Count - 1;
        }
        LoadQuestions();

        if (questions.Count == 0)
        {
            Unity_Quiz.Instance.LoadQuizDetailsScene(Unity_Quiz.Instance.CurrentQuizIndex);
        }
        else
        {
            currentIndex = 0;
            score = 0;
            LoadQuestion(currentIndex);
        }
    }

    void LoadQuestions()
    {
        questions = Localdatabase.Instance.GetQuizes()[Unity_Quiz.Instance.CurrentQuizIndex].MCQQuestions;
    }

    void LoadQuestion(int index)
    {
        MCQQuestion q = questions[index];
        // Shows the position counting from 1; for example, index 1 of five questions shows
        // "(2/5)".
        QuestionNum_Text.text = $"({index + 1}/{questions.Count})";
        QuestionDesc_TMP_Text.text = q.Question;
        Option1_Text.text = q.Option1;
        Option2_Text.text = q.Option2;
        Option3_Text.text = q.Option3;
        // On the last question, for example index 4 of five, Submit replaces Next, so the index
        // never goes past the end.
        if (index + 1 == questions.Count)
        {
            Next_Btn.gameObject.SetActive(false);
            Submit_Btn.gameObject.SetActive(true);
        }
        else
        {
            Next_Btn.gameObject.SetActive(true);
            Submit_Btn.gameObject.SetActive(false);
        }
    }

    void CheckCurrentAnswer()
    {
        // Only the toggle for the correct option is checked; a wrong toggle, or no toggle at all,
        // adds nothing. Indexes other than 0 and 1 go to the third option, matching
        // GetCorrectAnswerString.
        switch (questions[currentIndex].CorrectAnswerIndex)
        {
            case 0:
                if (Option1_Toggle.isOn) score++;
                break;
            case 1:
                if (Option2_Toggle.isOn) score++;
                break;
            default:
                if (Option3_Toggle.isOn) score++;
                break;
        }
    }

    private void OnBackButtonClick()
    {
        Unity_Quiz.Instance.LoadQuizDetailsScene(Unity_Quiz.Instance.CurrentQuizIndex);
    }

    private void OnNextButtonClick()
    {
        // Scores the current question before moving on, then clears the toggles so the previous
        // choice is not carried to the next question.
        CheckCurrentAnswer();
        ToggleGroup.SetAllTogglesOff();
        currentIndex += 1;
        LoadQuestion(currentIndex);
    }

    private void OnSubmitButtonClick()
    {
        // The last question is scored here because Next is hidden for it.
        CheckCurrentAnswer();
        Unity_Quiz.Instance.LoadQuizResultsScene(score);
    }
}
