/*
 * Shows the selected quiz's questions as rows with their number, text and correct option. It links
 * to adding a question, previewing the quiz or going back, and hides the preview button when the
 * quiz has no questions.
 */
using System.Collections.Generic;
using UnityEngine;

public class _3_Quiz_Details : MonoBehaviour
{
    [SerializeField] GameObject QuestionTableListContainer;
    [SerializeField] GameObject QuestionEntryPrefab;
    [SerializeField] UnityEngine.UI.Button BackBtn, PreviewQuizBtn, AddQuestionBtn;

    private void Awake()
    {
        BackBtn.onClick.AddListener(OnBackButtonClick);
        PreviewQuizBtn.onClick.AddListener(OnPreviewQuizButtonClick);
        AddQuestionBtn.onClick.AddListener(OnAddQuestionButtonClick);
    }

    private void Start()
    {
        // LoadMainScene leaves the index at -1; in that case the last quiz is used.
        if (Unity_Quiz.Instance.CurrentQuizIndex == -1)
        {
            Unity_Quiz.Instance.CurrentQuizIndex = Localdatabase.Instance.GetQuizes().Count - 1;
        }
        LoadQuestions();

        // Checked after the rows are built; an empty quiz has nothing to preview, and the preview
        // scene would send the user straight back here.
        if (Localdatabase.Instance.GetQuizes()[Unity_Quiz.Instance.CurrentQuizIndex].MCQQuestions.Count == 0)
            PreviewQuizBtn.gameObject.SetActive(false);
    }

    private void LoadQuestions()
    {
        List<MCQQuestion> questions = Localdatabase.Instance.GetQuizes()[Unity_Quiz.Instance.CurrentQuizIndex].MCQQuestions;
        for (int i = 0; i < questions.Count; i++)
        {
            Instantiate(QuestionEntryPrefab, QuestionTableListContainer.transform).GetComponent<QuestionEntry>().Init((i + 1).ToString(), questions[i].Question, questions[i].GetCorrectAnswerString());
        }

        // Rebuilds the container layout now so the rows just instantiated are sized and placed in
        // this frame.
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(QuestionTableListContainer.GetComponent<RectTransform>());
    }

    private void OnBackButtonClick()
    {
        Unity_Quiz.Instance.LoadMainScene();
    }

    private void OnPreviewQuizButtonClick()
    {
        Unity_Quiz.Instance.LoadQuizPreviewScene();
    }

    private void OnAddQuestionButtonClick() 
    {
        Unity_Quiz.Instance.LoadQuestionDetailsScene();
    }
}
