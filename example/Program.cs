// The host example: plays Unity's part. Registers the scenes, loads the splash, then reads one
// command a line from standard input (see README.md); time passes only with `wait`.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Parsing and formatting follow the invariant culture, so `wait 0.5` reads a dot decimal and fill
// amounts print with a dot whatever the machine's locale.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
// Build index 0 is the first registered scene. Run ends the frame, so the load completes and the
// scene's objects exist before the first command is read.
Engine.Run(() => SceneManager.LoadScene(0));
string line;
// Reading stops at end of input, or once a script calls Application.Quit.
while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    try
    {
        switch (words[0])
        {
            // Click runs inside Engine.Run, so its ArgumentExceptions are caught and logged there
            // with the exception type name, not by the catch below.
            case "click": Engine.Run(() => Click(words)); break;
            // This only records the key: GetKeyDown sees it during the next frame a `wait` runs,
            // as in `key Escape` followed by `wait 0.02`.
            case "key": Engine.Press(Enum.Parse<KeyCode>(words[1])); break;
            // `wait 1` runs 50 frames of 0.02 seconds each.
            case "wait": Engine.Wait(float.Parse(words[1])); break;
            case "enter": Engine.Enter(Find(words[1]), Find(words[2])); break;
            case "exit": Engine.Exit(Find(words[1]), Find(words[2])); break;
            case "show" when words.Length > 1:
                var t = Find(words[1]).transform;
                Console.WriteLine($"{t.name} position {t.position} rotation {t.eulerAngles} scale {t.localScale}");
                break;
            case "show":
                Console.WriteLine(SceneManager.GetActiveScene().name);
                foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) Show(root, 1);
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.saved) Console.WriteLine($"{pref.Key} = {pref.Value}");
                break;
            case "quit": return;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }
    catch (Exception e)
    {
        // A missing word, a value that won't parse or an unknown object ends only this command,
        // and the loop reads the next line.
        Console.WriteLine(e.Message);
    }
}

// What a button's OnClick does: the public method on the first active component of that class.
static void Click(string[] words)
{
    var type = typeof(Splash).Assembly.GetType(words[1]) ?? throw new ArgumentException("no class " + words[1]);
    var target = UnityEngine.Object.FindObjectOfType(type) ?? throw new ArgumentException("no active " + words[1]);
    var method = type.GetMethod(words[2]) ?? throw new ArgumentException("no method " + words[2]);
    // Each parameter gets words[3] converted to its type, so `click X M 3` passes 3 as an int to
    // an M(int). A method without parameters ignores any fourth word.
    var arguments = method.GetParameters().Select(p => Convert.ChangeType(words[3], p.ParameterType)).ToArray();
    method.Invoke(target, arguments);
}

static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

static void Show(GameObject obj, int depth)
{
    if (!obj.activeSelf) return;
    var text = obj.GetComponent<Text>();
    var image = obj.GetComponent<Image>();
    var button = obj.GetComponent<Button>();
    Console.WriteLine(new string(' ', 2 * depth) + obj.name
        + (text != null ? $" \"{text.text}\"" : "")
        + (image != null ? $" fill {image.fillAmount:0.###}" : "")
        + (button != null ? $" interactable {button.interactable}" : ""));
    for (int i = 0; i < obj.transform.childCount; i++) Show(obj.transform.GetChild(i).gameObject, depth + 1);
}
