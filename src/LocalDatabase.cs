/*
 * Serializable data model saved as JSON: a database holds quizzes, and each quiz holds questions
 * with three options each.
 */
using System.Collections.Generic;

[System.Serializable]
public class LocalDatabase
{
    public List<Quiz> Quizes = new List<Quiz>();
}

[System.Serializable]
public class Quiz
{
    public string QuizName;
    public List<MCQQuestion> MCQQuestions = new List<MCQQuestion>();
}

[System.Serializable]
public class MCQQuestion
{
    public string Question, Option1, Option2, Option3;
    public int CorrectAnswerIndex;

    /// <summary>
    /// CorrectAnswerIndex is zero-based, and only 0 and 1 are checked, so 2 or any other value,
    /// even -1, yields Option3.
    /// </summary>
    public string GetCorrectAnswerString()
    {
        switch (CorrectAnswerIndex)
        {
            case 0:
                return Option1;
            case 1:
                return Option2;
            default:
                return Option3;
        }
    }
}
