/*
 * Creates a quiz with the name from the input field and opens its details.
 */
using TMPro;
using UnityEngine;

public class _2_New_Quiz : MonoBehaviour
{
    [SerializeField] TMP_InputField NewQuizName_InputField;

    [SerializeField] UnityEngine.UI.Button BackBtn, SaveBtn;

    private void Awake()
    {
        BackBtn.onClick.AddListener(OnBackButtonClick);
        SaveBtn.onClick.AddListener(OnSaveButtonClick);
    }

    private void OnBackButtonClick()
    {
        Unity_Quiz.Instance.LoadMainScene();
    }

    private void OnSaveButtonClick()
    {
        Unity_Quiz.Instance.AddNewQuiz(NewQuizName_InputField.text);
        // AddNewQuiz has just set CurrentQuizIndex to the new quiz, so this opens the quiz that
        // was just created.
        Unity_Quiz.Instance.LoadQuizDetailsScene(Unity_Quiz.Instance.CurrentQuizIndex);
    }
}
