/*
 * Fills one row of the question table with its number, the question text and the text of the
 * correct option.
 */
using TMPro;
using UnityEngine;

public class QuestionEntry : MonoBehaviour
{
    [SerializeField] TMP_Text NoText;
    [SerializeField] TMP_Text QuestionDescriptionText;
    [SerializeField] TMP_Text CorrectOptionText;
    public void Init(string num, string question, string option)
    {
        NoText.text = num;
        QuestionDescriptionText.text = question;
        CorrectOptionText.text = option;

    }
}
