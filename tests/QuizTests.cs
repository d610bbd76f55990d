/*
 * Drives the quiz's scenes end to end through the stub engine, finding widgets by name the way the
 * console player does and reading the saved JSON file back. Each test starts from the
 * constructor's empty data folder, loads a scene, then clicks, types and toggles, checking the
 * active scene name, the shown texts and the saved quizzes. Helpers count same-named widgets only
 * among shown objects, in the depth-first order that Player walks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The tests share the singletons and the scene, so they stand in one class and run one at a time.
public class QuizTests
{
    /// <summary>
    /// Computed on each read, so it follows the XDG_CONFIG_HOME that the constructor sets before
    /// any file is touched.
    /// </summary>
    static string DataFile => Path.Combine(Application.persistentDataPath, "Unity_Quiz.json");

    public QuizTests()
    {
        // A data folder of the test's own, and fresh singletons that load from it.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);
        // Destroy flags the object, so the stub's == treats it and its components as null from
        // then on.
        Object.Destroy(Unity_Quiz.Instance.gameObject);
        Object.Destroy(Localdatabase.Instance.gameObject);
        File.Delete(DataFile);
    }

    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// When no shown button has that name, Find returns null and this line throws, failing the test
    /// at the click.
    /// </summary>
    static void Click(string name, int nth = 1) => Player.Find<Button>(name, nth).onClick.Invoke();
    static void Type(string name, string text) => Player.Find<TMP_InputField>(name).text = text;
    /// <summary>
    /// Unlike Click and Type, a missing label gives null, which the tests assert to show that a row
    /// or screen is absent.
    /// </summary>
    static string Text(string name, int nth = 1) => Player.Find<TMP_Text>(name, nth)?.text;
    /// <summary>
    /// Inactive templates are skipped by Shown, so nth counts only active rows; the first demo quiz
    /// reads "1 / Demo quiz / 1".
    /// </summary>
    static string QuizRow(int nth) => $"{Text("NoText", nth)} / {Text("QuizNameText", nth)} / {Text("QuestionsText", nth)}";
    static List<Quiz> Saved() => JSONExportImporter.ImportFromJson<LocalDatabase>(DataFile).Quizes;

    [Fact]
    public void FirstStartListsTheDemoQuizzesAndALaterStartReadsTheFileBack()
    {
        SceneManager.LoadScene("_1_Main");
        Assert.Equal("1 / Demo quiz / 1", QuizRow(1));
        Assert.Equal("2 / Demo quiz 2 / 1", QuizRow(2));
        Assert.Equal(new[] { "Demo quiz", "Demo quiz 2" }, Saved().Select(quiz => quiz.QuizName));

        Unity_Quiz.Instance.AddNewQuiz("Saved quiz");
        Object.Destroy(Localdatabase.Instance.gameObject);
        SceneManager.LoadScene("_1_Main");
        Assert.Equal("3 / Saved quiz / 0", QuizRow(3));
    }

    [Fact]
    public void CreateQuizSavesItAndOpensItsEmptyDetails()
    {
        SceneManager.LoadScene("_1_Main");
        (Unity_Quiz, Localdatabase) singletons = (Unity_Quiz.Instance, Localdatabase.Instance);
        Click("CreateQuizBtn");
        Assert.Equal("_2_New_Quiz", Scene);
        Assert.Null(Player.Find<Button>("CreateQuizBtn"));
        // A scene change destroys the scene's roots but not kept objects, so the same two
        // singleton instances must survive it.
        Assert.Equal(singletons, (Unity_Quiz.Instance, Localdatabase.Instance));
        Click("BackBtn");
        // Going back without saving leaves only the two demo rows, so no third number label
        // exists.
        Assert.Null(Text("NoText", 3));

        Click("CreateQuizBtn");
        Type("NewQuizName_InputField", "Capitals of Europe");
        Click("SaveBtn");
        Assert.Equal("_3_Quiz_Details", Scene);
        Assert.Equal(2, Unity_Quiz.Instance.CurrentQuizIndex);
        Assert.Null(Text("NoText"));
        Assert.Null(Player.Find<Button>("PreviewQuizBtn"));
        Assert.Equal("Capitals of Europe", Saved()[2].QuizName);
    }

    [Fact]
    public void AddQuestionListsItWithItsCorrectOptionAndFillsEmptyFields()
    {
        SceneManager.LoadScene("_1_Main");
        Click("QuizButton", 1);
        Click("AddQuestionBtn");
        Type("QuestionDescription_InputField", "Capital of France?");
        Type("Option1_InputField", "Rome");
        Type("Option2_InputField", "Paris");
        Type("Option3_InputField", "Berlin");
        Player.Find<Toggle>("Option2_Toggle").isOn = true;
        Click("SaveBtn");
        Assert.Equal("Capital of France?", Text("QuestionDescriptionText", 2));
        Assert.Equal("Paris", Text("CorrectOptionText", 2));

        Click("AddQuestionBtn");
        Click("SaveBtn");
        // A question saved with no typed fields is read back from the file to show the filled-in
        // values.
        MCQQuestion blank = Saved()[0].MCQQuestions[2];
        Assert.Equal(("Demo quiz Description", "Option 1", "Option 2", "Option 3", 2), (blank.Question, blank.Option1, blank.Option2, blank.Option3, blank.CorrectAnswerIndex));

        Click("AddQuestionBtn");
        Click("BackBtn");
        Assert.Equal("_3_Quiz_Details", Scene);
        Assert.Equal(3, Saved()[0].MCQQuestions.Count);
    }

    [Fact]
    public void TakeQuizScoresTheAnswersOneQuestionAtATime()
    {
        SceneManager.LoadScene("_1_Main");
        Click("QuizButton", 2);
        // Added straight to the model, giving the quiz two questions so the preview shows Next
        // first and Submit last.
        Unity_Quiz.Instance.AddNewQuestion(new MCQQuestion { Question = "Second", Option1 = "a", Option2 = "b", Option3 = "c", CorrectAnswerIndex = 0 });
        Click("PreviewQuizBtn");
        Assert.Equal("(1/2)", Text("QuestionNum_Text"));
        Assert.NotNull(Player.Find<Button>("Next_Btn"));
        Assert.Null(Player.Find<Button>("Submit_Btn"));
        Player.Find<Toggle>("Option2_Toggle").isOn = true;
        Click("Next_Btn");
        Assert.Equal("(2/2)", Text("QuestionNum_Text"));
        Assert.Null(Player.Find<Button>("Next_Btn"));
        Assert.False(Player.Find<Toggle>("Option2_Toggle").isOn);
        Player.Find<Toggle>("Option3_Toggle").isOn = true;
        Click("Submit_Btn");
        Assert.Equal("Your Score: 1/2", Text("Score_Text"));

        Click("BackBtn");
        Assert.Equal("_3_Quiz_Details", Scene);
        Assert.Equal("Second", Text("QuestionDescriptionText", 2));
    }

    [Fact]
    public void EveryQuizScreenTakesNoSelectedQuizAsTheLastQuiz()
    {
        foreach (string scene in new[] { "_3_Quiz_Details", "_4_Question_Details", "_5_Quiz_Preview", "_6_Quiz_Results" })
        {
            Unity_Quiz.Instance.CurrentQuizIndex = -1;
            SceneManager.LoadScene(scene);
            // With two demo quizzes, an index of -1 is expected to become 1, the last one.
            Assert.Equal(1, Unity_Quiz.Instance.CurrentQuizIndex);
        }
    }

    [Fact]
    public void PreviewOfAQuizWithNoQuestionsGoesBackToItsDetails()
    {
        Unity_Quiz.Instance.AddNewQuiz("Empty");
        // The redirect is asked for while this load runs, so the stub's loop finishes it before
        // LoadScene returns.
        SceneManager.LoadScene("_5_Quiz_Preview");
        Assert.Equal("_3_Quiz_Details", Scene);
    }
}
