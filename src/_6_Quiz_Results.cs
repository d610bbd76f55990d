/*
 * Shows the last preview score out of the selected quiz's question count and returns to that
 * quiz's details.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class _6_Quiz_Results : MonoBehaviour
{
    [SerializeField] Button BackBtn;
    [SerializeField] TMP_Text Score_Text;


    private void Awake()
    {
        BackBtn.onClick.AddListener(OnBackButtonClick);
    }

    private void Start()
    {
        if (Unity_Quiz.Instance.CurrentQuizIndex == -1) Unity_Quiz.Instance.CurrentQuizIndex = Localdatabase.Instance.GetQuizes().Count - 1;
        int score = Unity_Quiz.Instance.CurrentScore;
        // The total is the quiz's current question count; for example, 3 correct out of 4 shows
        // "Your Score: 3/4".
        int totalQuestions = Localdatabase.Instance.GetQuizes()[Unity_Quiz.Instance.CurrentQuizIndex].MCQQuestions.Count;
        Score_Text.text = $"Your Score: {score}/{totalQuestions}";
    }

    private void OnBackButtonClick()
    {
        Unity_Quiz.Instance.LoadQuizDetailsScene(Unity_Quiz.Instance.CurrentQuizIndex);
    }
}
