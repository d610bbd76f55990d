/*
 * Writes any object to a file as JSON through JsonUtility and reads it back into a freshly
 * constructed instance, so fields missing from the file keep their constructor defaults.
 */
using System.IO;
using UnityEngine;

public static class JSONExportImporter
{
    public static void ExportToJson<T>(string path, T serializedObject)
    {
        var jsonString = JsonUtility.ToJson(serializedObject);
        using var writer = new StreamWriter(path);
        writer.Write(jsonString);
    }

    public static T ImportFromJson<T>(string path) where T : new()
    {
        T deserializedObject = new T();

        using var reader = new StreamReader(path);
        JsonUtility.FromJsonOverwrite(reader.ReadToEnd(), deserializedObject);

        return deserializedObject;
    }
}
