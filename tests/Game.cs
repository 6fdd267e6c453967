using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game as the start does, from a fresh engine and empty PlayerPrefs, and finds the
/// scene's objects by name.
/// </summary>
static class Game
{
    public static GameManager Manager => GameManager.instance;

    /// <summary>
    /// Loads the scene with the saved values given; its first frame is left to the test.
    /// </summary>
    public static void Load(params (string key, int value)[] saved)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved)
            PlayerPrefs.SetInt(key, value);
        GameManager.instance = null;
        GlobalVariables.CurrentTigerSelected = 0;
        TigerScene.Load();
    }

    /// <summary>
    /// Loads the scene and runs it past the near animals' spawn at 0.5 s.
    /// </summary>
    public static void Start(params (string key, int value)[] saved)
    {
        Load(saved);
        Run(0.6f);
    }

    public static void Run(float seconds)
    {
        for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++)
            Engine.Frame(0.02f);
    }

    public static GameObject Obj(string name) => All(name).First();

    public static GameObject[] All(string name) => Engine.Scene.Where(g => g.name == name).ToArray();

    public static T Get<T>(string name) => Obj(name).GetComponent<T>();

    /// <summary>
    /// The active copies of prefabs that stand where the point stands.
    /// </summary>
    public static GameObject[] At(GameObject point) =>
        Engine.Scene.Where(g => g.activeSelf && g.name.EndsWith("(Clone)") && g.transform.position.Equals(point.transform.position)).ToArray();

    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    public static float X(string meter) => Get<RectTransform>(meter).localPosition.x;

    public static void Click(string name, string method, object value = null) => Obj(name).SendMessage(method, value);

    /// <summary>
    /// The tiger's attack: the attack flag, then a contact with the animal.
    /// </summary>
    public static void Hit(GameObject animal)
    {
        Manager.AttackOnBool = true;
        Engine.Contact(Obj("Tiger"), animal);
    }
}
