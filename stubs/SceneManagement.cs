// Stands in for the Unity engine's scene loading. There are no scene files: a scene holds one
// GameObject carrying the script whose class has the scene's name, and each [SerializeField] field
// of that script gets a child GameObject named after the field, carrying a component of the field's
// type (a bare GameObject for a GameObject field). A GameObject field <Row>Prefab gets an inactive
// template carrying the script <Row>, whose own fields are filled the same way.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects() => GameObject.roots.Where(root => !root.keep).ToArray();
    }

    public static class SceneManager
    {
        static Scene activeScene;
        static string pending;
        static bool loading;

        public static Scene GetActiveScene() => activeScene;

        // Every object not kept by DontDestroyOnLoad is destroyed, the new scene's objects are made,
        // then Awake and Start run. A load asked for while one runs follows it, as the engine's
        // next frame would.
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            if (loading) return;
            loading = true;
            try
            {
                while (pending != null)
                {
                    activeScene = new Scene { name = pending };
                    pending = null;
                    foreach (GameObject root in activeScene.GetRootGameObjects())
                        Object.Destroy(root);
                    var script = (MonoBehaviour)new GameObject(activeScene.name).Add(Script(activeScene.name));
                    Fill(script);
                    script.Send("Awake");
                    script.Send("Start");
                }
            }
            finally
            {
                loading = false;
            }
        }

        static Type Script(string name) => Type.GetType(name + ", Assembly-CSharp", true);

        static void Fill(MonoBehaviour script)
        {
            foreach (FieldInfo field in script.GetType().GetFields(Object.Fields).Where(f => f.IsDefined(typeof(SerializeField))))
            {
                var child = new GameObject(field.Name);
                child.transform.parent = script.transform;
                if (field.FieldType != typeof(GameObject))
                {
                    field.SetValue(script, child.Add(field.FieldType));
                    continue;
                }
                field.SetValue(script, child);
                if (field.Name.EndsWith("Prefab"))
                {
                    Fill((MonoBehaviour)child.Add(Script(field.Name[..^"Prefab".Length])));
                    child.SetActive(false);
                }
            }
        }
    }
}
