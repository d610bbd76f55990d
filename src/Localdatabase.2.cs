/*
 * Keeps the quiz database in memory as a singleton that survives scene loads. It loads the
 * database on Awake from a JSON file in the persistent data folder and writes the whole database
 * back whenever SaveQuizes is called. When the file does not exist yet, two demo quizzes are
 * created and saved first.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Localdatabase : MonoBehaviour
{
    private static Localdatabase instance;
    LocalDatabase LocalDB = new LocalDatabase();

    /// <summary>
    /// AddComponent runs Awake at once, so a lazily created instance has already loaded the file
    /// before the getter returns it.
    /// </summary>
    public static Localdatabase Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject Localdatabase_Singleton_LANTANIA = new GameObject("Localdatabase");
                instance = Localdatabase_Singleton_LANTANIA.AddComponent<Localdatabase>();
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
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        // Every navigation step loads a new scene, so the database object must outlive those
        // loads.
        DontDestroyOnLoad(this);
        LoadDB();
        Debug.Log(PATH);
    }

    static string FILENAME = "Unity_Quiz";
    static string FILEEXTENSION = ".json";
    static string PATH => Application.persistentDataPath;
    string FULLPATH => Path.Combine(PATH, FILENAME + FILEEXTENSION);

    void LoadDB()
    {
        if (!File.Exists(FULLPATH))
        {
            SaveDemoQuizes();
        }
        else
        {
            LocalDB = JSONExportImporter.ImportFromJson<LocalDatabase>(FULLPATH);
        }
    }

    void SaveDB()
    {
        JSONExportImporter.ExportToJson<LocalDatabase>(FULLPATH, LocalDB);
    }

    /// <summary>
    /// Returns the live list rather than a copy; callers add to it directly and must call
    /// SaveQuizes to persist the change.
    /// </summary>
    public List<Quiz> GetQuizes()
    {
        return LocalDB.Quizes;
    }

    public void SaveQuizes()
    {
        SaveDB();
    }

    void SaveDemoQuizes()
    {
        LocalDB = new LocalDatabase();
        // The question texts number options from 1, while CorrectAnswerIndex counts from 0.
        LocalDB.Quizes.Add(new Quiz() { QuizName = "Demo quiz", MCQQuestions = new List<MCQQuestion>() { new MCQQuestion() { Question = "Demo quiz (Ans = 1)", Option1 = "Place Holder Option 1", Option2 = "Place Holder Option 2", Option3 = "Place Holder Option 3", CorrectAnswerIndex = 0 } } });
        LocalDB.Quizes.Add(new Quiz() { QuizName = "Demo quiz 2", MCQQuestions = new List<MCQQuestion>() { new MCQQuestion() { Question = "Demo quiz (Ans = 2)", Option1 = "Place Holder Option 1", Option2 = "Place Holder Option 2", Option3 = "Place Holder Option 3", CorrectAnswerIndex = 1 } } });
        SaveDB();
    }
}
