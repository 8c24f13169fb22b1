// The start: builds the game's scene in code and plays it at the console.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Load();
while (true)
{
    var shown = Engine.scene.FindAll(g => g.activeInHierarchy);
    shown.ForEach(g => { if (g.GetComponent<TextMeshProUGUI>() is { } text) Console.WriteLine(text.text); });
    var entries = shown.FindAll(g => g.GetComponent<Button>() != null || g.GetComponent<Rigidbody>() != null);
    for (int i = 0; i < entries.Count; i++) Console.WriteLine($"{i + 1}: {entries[i].name} at {entries[i].transform.position}");
    var line = Console.ReadLine();
    // Once input runs out, the program ends.
    if (line == null) return;
    if (int.TryParse(line, out int number) && number > 0 && number <= entries.Count) Click(entries[number - 1]);
    else Wait(0.25f);
}

public partial class Program
{
    public static void Load()
    {
        SceneManager.builder = BuildScene;
        SceneManager.LoadScene("Game");
        Engine.Frame(0.02f);
    }

    /// <summary>
    /// A prefab stays out of Engine.scene and serves only as a template for Instantiate.
    /// </summary>
    static T Add<T>(string name, bool prefab = false) where T : Component, new() => new GameObject(name, prefab).AddComponent<T>();

    public static void BuildScene()
    {
        var manager = Add<GameManager>("Game Manager");
        manager.scoreText = Add<TextMeshProUGUI>("Score");
        manager.lifesText = Add<TextMeshProUGUI>("Lifes");
        manager.gameOverText = Add<TextMeshProUGUI>("Game Over");
        manager.gameOverText.text = "Game Over";
        manager.gameOverText.gameObject.SetActive(false);
        manager.restartButton = Add<Button>("Restart");
        manager.restartButton.onClick.AddListener(manager.RestartGame);
        manager.restartButton.gameObject.SetActive(false);
        manager.titleScreen = new GameObject("Title Screen");
        int difficulty = 0;
        foreach (var name in new[] { "Easy", "Medium", "Hard" })
        {
            var button = Add<Button>(name);
            // Parented under Title Screen, these buttons hide whenever it is inactive, since
            // activeInHierarchy checks the parent.
            button.transform.parent = manager.titleScreen.transform;
            // Easy, Medium and Hard get 1, 2 and 3.
            button.gameObject.AddComponent<DificultyButtonsManager>().difficulty = ++difficulty;
        }
        var explosion = Add<ParticleSystem>("Explosion", true);
        explosion.gameObject.AddComponent<DestroyAfterDelay>();
        manager.targets = new();
        foreach (var value in new[] { 5, 10, -5 })
        {
            var target = Add<TargetBehaviour>(value > 0 ? "Target" : "Bad target", true);
            (target.ValueForScore, target.explosionParticle) = (value, explosion);
            target.gameObject.AddComponent<Rigidbody>();
            target.gameObject.tag = value > 0 ? null : "TargetBad";
            manager.targets.Add(target.gameObject);
        }
        var sensor = Add<Collider>("Sensor");
        sensor.isTrigger = true;
        // Any object with a Rigidbody whose Y reaches -3 or below is sent OnTriggerEnter from this
        // sensor.
        sensor.transform.position = new Vector3(0, -3, 0);
    }

    public static void Click(GameObject entry)
    {
        entry.SendMessage("OnMouseDown");
        Engine.Frame(0.02f);
    }

    public static void Wait(float seconds)
    {
        // Starting at half a frame rounds the wait to whole 0.02 s frames, so float drift can't
        // add or drop one: Wait(0.62f) runs 31 frames and Wait(0.25f) runs 12.
        for (float t = 0.01f; t < seconds; t += 0.02f) Engine.Frame(0.02f);
    }
}
