/*
 * Lists every saved quiz as a row with its number, name and question count. A click on a row opens
 * that quiz's details, and the create button opens quiz creation.
 */
using System.Collections.Generic;
using UnityEngine;

public class _1_Main : MonoBehaviour
{
    [SerializeField] GameObject QuizTableListContainer;
    [SerializeField] GameObject QuizEntryPrefab;
    [SerializeField] UnityEngine.UI.Button CreateQuizBtn;

    private void Awake()
    {
        CreateQuizBtn.onClick.AddListener(OnCreateQuizButtonClick);
    }

    private void Start()
    {
        LoadQuiz();
    }

    private void LoadQuiz()
    {
        List<Quiz> quizes = Localdatabase.Instance.GetQuizes();

        for (int i = 0; i < quizes.Count; i++)
        {
            // Row numbers are shown from 1, while the index passed back stays zero-based: the
            // first quiz shows "1" and reports 0.
            Instantiate(QuizEntryPrefab, QuizTableListContainer.transform).GetComponent<QuizEntry>().Init(i, (i + 1).ToString(), quizes[i].QuizName, quizes[i].MCQQuestions.Count.ToString(), OnQuizClick);
        }
    }

    private void OnCreateQuizButtonClick()
    {
        Unity_Quiz.Instance.LoadNewQuizScene();
    }

    private void OnQuizClick(int index)
    {
        Unity_Quiz.Instance.LoadQuizDetailsScene(index);
    }
}
