/*
 * Collects one new question, its three options and the correct choice from the form. It fills any
 * empty field with a default, appends the question to the selected quiz and saves, then returns to
 * the quiz details.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class _4_Question_Details : MonoBehaviour
{
    [SerializeField] TMP_InputField QuestionDescription_InputField, Option1_InputField, Option2_InputField, Option3_InputField;
    [SerializeField] ToggleGroup ToggleGroup;
    [SerializeField] Toggle Option1_Toggle, Option2_Toggle, Option3_Toggle;
    [SerializeField] Button BackBtn, SaveBtn;

    private void Awake()
    {
        BackBtn.onClick.AddListener(OnBackButtonClick);
        SaveBtn.onClick.AddListener(OnSaveButtonClick);
        // Putting all three toggles in one group lets only one be on at a time, so a single
        // correct answer is picked.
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
    }

    void ValidateInputs()
    {
        // Empty fields get defaults; for example, a quiz named "Math" with no description gets
        // "Math Description".
        if (QuestionDescription_InputField.text == string.Empty)
        {
            string quiz_name = Localdatabase.Instance.GetQuizes()[Unity_Quiz.Instance.CurrentQuizIndex].QuizName;
            QuestionDescription_InputField.text = quiz_name + " Description";
        }
        if (Option1_InputField.text == string.Empty)
            Option1_InputField.text = "Option 1";
        if (Option2_InputField.text == string.Empty)
            Option2_InputField.text = "Option 2";
        if (Option3_InputField.text == string.Empty)
            Option3_InputField.text = "Option 3";
    }

    MCQQuestion CreateQuestionFromInputs()
    {
        string question = QuestionDescription_InputField.text;
        string op1 = Option1_InputField.text, op2 = Option2_InputField.text, op3 = Option3_InputField.text;
        int ans;
        // Maps the toggles to the zero-based answer index; with no toggle on, the third option is
        // taken as correct.
        if (Option1_Toggle.isOn) ans = 0;
        else if (Option2_Toggle.isOn) ans = 1;
        else ans = 2;


        return new MCQQuestion()
        {
            Question = question,
            Option1 = op1,
            Option2 = op2,
            Option3 = op3,
            CorrectAnswerIndex = ans
        };
    }

    private void OnBackButtonClick()
    {
        // Going back leaves the form unsaved.
        Unity_Quiz.Instance.LoadQuizDetailsScene(Unity_Quiz.Instance.CurrentQuizIndex);
    }

    private void OnSaveButtonClick()
    {
        // The defaults must be written into the fields before the fields are read into the new
        // question.
        ValidateInputs();
        Unity_Quiz.Instance.AddNewQuestion(CreateQuestionFromInputs());
        Unity_Quiz.Instance.LoadQuizDetailsScene(Unity_Quiz.Instance.CurrentQuizIndex);
    }
}
