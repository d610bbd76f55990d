// The console player: the engine's part of starting the game. It loads the first scene, prints the
// screen, and passes on the user's clicks and typing, read one command a line until the input ends.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    public static void Main()
    {
        SceneManager.LoadScene("_1_Main");
        Console.Write(Screen());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string[] words = line.Split(' ', 3);
            string name = words.ElementAtOrDefault(1), rest = words.ElementAtOrDefault(2) ?? "";
            int nth = int.TryParse(rest, out int n) ? n : 1;
            Component target = words[0] switch
            {
                "click" => Find<Button>(name, nth),
                "type" => Find<TMP_InputField>(name),
                "toggle" => Find<Toggle>(name, nth),
                _ => null
            };
            if (target is Button button) button.onClick.Invoke();
            else if (target is TMP_InputField field) field.text = rest;
            else if (target is Toggle toggle) toggle.isOn = true;
            else
            {
                Console.WriteLine(words[0] is "click" or "type" or "toggle" ? $"{name} is not on the screen" : "commands: click NAME [N], type NAME TEXT, toggle NAME [N]");
                continue;
            }
            Console.Write(Screen());
        }
    }

    // The Nth shown object of that name that carries a T, or null.
    public static T Find<T>(string name, int nth = 1) where T : Component =>
        Shown().Where(shown => shown.gameObject.name == name).Select(shown => shown.gameObject.GetComponent<T>()).Where(component => component != null).Skip(nth - 1).FirstOrDefault();

    // The scene's name, then each active object indented under its parent.
    static string Screen() =>
        $"== {SceneManager.GetActiveScene().name} ==\n" + string.Concat(Shown().Select(shown => new string(' ', 2 * shown.depth) + shown.gameObject.name + shown.gameObject.GetComponent<MonoBehaviour>() switch
        {
            TMP_Text text => ": " + text.text,
            TMP_InputField field => " [input] " + field.text,
            Toggle toggle => toggle.isOn ? " [toggle on]" : " [toggle off]",
            Button => " [button]",
            _ => ""
        } + "\n"));

    static IEnumerable<(GameObject gameObject, int depth)> Shown() => Shown(SceneManager.GetActiveScene().GetRootGameObjects(), 0);

    static IEnumerable<(GameObject gameObject, int depth)> Shown(IEnumerable<GameObject> objects, int depth) =>
        objects.Where(gameObject => gameObject.activeSelf)
            .SelectMany(gameObject => Shown(gameObject.transform.Cast<Transform>().Select(child => child.gameObject), depth + 1).Prepend((gameObject, depth)));
}
