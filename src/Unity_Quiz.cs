/*
 * Scene navigator and shared session state, kept as a singleton that survives scene loads. It
 * remembers the selected quiz and the last preview score across scene loads. It also adds quizzes
 * and questions to the database and saves after each change. Scene scripts set CurrentQuizIndex
 * through these methods before loading the scene that reads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Unity_Quiz : MonoBehaviour
{
    private static Unity_Quiz instance;
    /// <summary>
    /// A value of -1 means no quiz is selected; the detail, question, preview and result scenes
    /// then fall back to the last quiz.
    /// </summary>
    public int CurrentQuizIndex = 0;
    public int CurrentScore = 0;

    const string MainScene = "_1_Main";
    const string NewQuizScene = "_2_New_Quiz";
    const string QuizDetailScene = "_3_Quiz_Details";
    const string QuestionDetails = "_4_Question_Details";
    const string QuizPreviewScene = "_5_Quiz_Preview";
    const string QuizResults = "_6_Quiz_Results";

    public static Unity_Quiz Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject Quizmanager_Singleton_LANTANIA = new GameObject("Unity_Quiz");
                instance = Quizmanager_Singleton_LANTANIA.AddComponent<Unity_Quiz>();
            }
            return instance;
        }
    }

    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(this);
    }

    public void LoadMainScene()
    {
        SceneManager.LoadScene(MainScene);
        // LoadScene finishes on the next frame, so resetting the index after the call still takes
        // effect before the main scene starts.
        CurrentQuizIndex = -1;

    }

    //From Main scene
    public void LoadNewQuizScene()
    {
        SceneManager.LoadScene(NewQuizScene);
    }

    public void LoadQuizDetailsScene(int QuizIndex)
    {
        CurrentQuizIndex = QuizIndex;
        SceneManager.LoadScene(QuizDetailScene);
    }

    //From Quiz Details Scene
    public void LoadQuestionDetailsScene()
    {
        SceneManager.LoadScene(QuestionDetails);
    }

    public void LoadQuizPreviewScene()
    {
        SceneManager.LoadScene(QuizPreviewScene);
    }

    //From Quiz Preview Scene
    public void LoadQuizResultsScene(int Score)
    {
        CurrentScore = Score;
        SceneManager.LoadScene(QuizResults);
    }


    //Functions
    public void AddNewQuiz(string newQuizName)
    {
        Quiz newQuiz = new Quiz() { QuizName = newQuizName };
        Localdatabase.Instance.GetQuizes().Add(newQuiz);
        Localdatabase.Instance.SaveQuizes();
        // The new quiz is appended, so its index is Count - 1; with two quizzes already saved, it
        // becomes 2.
        CurrentQuizIndex = Localdatabase.Instance.GetQuizes().Count - 1;
    }

    public void AddNewQuestion(MCQQuestion question)
    {
        // Adds to the quiz at CurrentQuizIndex, so that index must be set first.
        Localdatabase.Instance.GetQuizes()[CurrentQuizIndex].MCQQuestions.Add(question);
        Localdatabase.Instance.SaveQuizes();
    }
}
