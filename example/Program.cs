// The start: does the engine's part, building each scene's objects and running frames on typed lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Drives the stub engine from typed lines or from the tests. Open registers a builder for each
/// scene name, queues Menu and runs one frame, whose end builds that scene; Main and the tests call
/// Open before any Command. Command turns a line into a press, click, wait or sync action, followed
/// by one or more engine frames. After each frame, every active Text whose string differs from the
/// copy kept in shown is printed with the game time, so the output lists changes only.
/// </summary>
public static class Program
{
    /// <summary>
    /// Public and assignable so the tests can collect every printed line in their own StringWriter.
    /// </summary>
    public static TextWriter output = Console.Out;
    /// <summary>
    /// Holds the last string printed for each Text; a Text not yet here counts as empty, so one
    /// that starts and stays empty is never printed.
    /// </summary>
    static Dictionary<Text, string> shown = new();

    public static void Main()
    {
        Open();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Open()
    {
        SceneManager.buildSettings["Menu"] = BuildMenu;
        SceneManager.buildSettings["Game"] = BuildGame;
        SceneManager.buildSettings["Multiplayer"] = BuildMultiplayer;
        SceneManager.LoadScene("Menu");
        Frame();
    }

    public static void Command(string line)
    {
        // Dropping empty entries lets words be separated by several spaces; a blank line yields no
        // words and passes every branch silently.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "press")
        {
            // Calls LoadLevel on each active Menu; if no Menu is active, nothing loads, though a
            // frame still runs.
            Array.ForEach(Object.FindObjectsOfType<Menu>(), menu => menu.LoadLevel(words[1]));
            Frame();
        }
        else if (words.Length == 3 && words[0] == "click")
        {
            Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
            // The button is down for exactly one frame, so GetMouseButtonDown(0) is true only
            // during that frame; the position stays set afterwards.
            Input.mouseButtonDown = true;
            Frame();
            Input.mouseButtonDown = false;
        }
        else if (words.Length == 2 && words[0] == "wait")
        {
            // Seconds become frames by rounding at 60 per second: wait 0.1 gives 6 frames and wait
            // 0.95 gives 57.
            for (int i = Engine.Frames(Number(words[1])); i > 0; i--)
            {
                Frame();
            }
        }
        else if (words.Length == 2 && words[0] == "sync")
        {
            Array.ForEach(Object.FindObjectsOfType<MultiAttack>(), card => card.damage = int.Parse(words[1]));
            Frame();
        }
        else if (words.Length > 0)
        {
            output.WriteLine("lines: press NAME | click X Y | wait SECONDS | sync N");
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Frame()
    {
        Engine.Frame();
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            if (shown.GetValueOrDefault(text, "") != text.text)
            {
                shown[text] = text.text;
                Show(text.gameObject.name + ": " + text.text);
            }
        }
    }

    static void Show(string what)
    {
        // Game time is the frame count times deltaTime, to two places: frame 66 prints [1.10].
        output.WriteLine("[" + (Engine.frame * Time.deltaTime).ToString("0.00", CultureInfo.InvariantCulture) + "] " + what);
    }

    static void BuildMenu()
    {
        Show("scene Menu");
        Engine.scene.Add(new GameObject("Menu", typeof(Menu)));
    }

    static void BuildGame()
    {
        Show("scene Game");
        foreach (string name in new[] { "Health", "Health2", "DmgDealt", "HealDealt", "DmgDealt2", "HealDealt2" })
        {
            Engine.scene.Add(new GameObject(name, typeof(Text)));
        }
        // GameOver starts inactive, so FindObjectsOfType and GameObject.Find skip it; GameManager
        // reaches it through overText instead.
        GameObject overText = new GameObject("GameOver", typeof(Text));
        overText.SetActive(false);
        GameObject gameManager = new GameObject("GameManager", typeof(GameManager));
        gameManager.GetComponent<GameManager>().overText = overText.GetComponent<Text>();
        GameObject deckObject = new GameObject("Deck", typeof(Deck));
        deckObject.transform.position = new Vector3(0, -3.5f, 0);
        Deck deck = deckObject.GetComponent<Deck>();
        deck.playerTurn = new GameObject("PlayerTurn");
        deck.enemyTurn = new GameObject("EnemyTurn");
        // Card templates are never added to Engine.scene, so they get no frames and can be found
        // only through the clones that Instantiate adds.
        deck.card = PlayerCard("Damage");
        deck.playerHealCard = PlayerCard("Heal");
        deck.enemyCard = Card("EnemyCard", "Damage", typeof(Enemy));
        deck.enemeyHealCard = Card("EnemyCard", "Heal", typeof(Enemy));
        Engine.scene.AddRange(new[] { overText, gameManager, deck.playerTurn, deck.enemyTurn, deckObject });
    }

    static void BuildMultiplayer()
    {
        Show("scene Multiplayer");
        GameObject player = new GameObject("Player", typeof(MultiDeck));
        MultiDeck deck = player.GetComponent<MultiDeck>();
        deck.isLocalPlayer = true;
        deck.connectionToClient = new NetworkConnection();
        deck.card = new GameObject("MultiCard", typeof(MultiAttack));
        Engine.scene.AddRange(new[] { new GameObject("WinText", typeof(Text)), new GameObject("DmgText", typeof(Text)), player });
    }

    static GameObject PlayerCard(string value)
    {
        GameObject card = Card("PlayerCard", value, typeof(FlipOnClick), typeof(CardAttack), typeof(Player), typeof(Animator), typeof(Collider2D));
        card.children.Insert(0, new GameObject("CardTemp"));
        return card;
    }

    static GameObject Card(string name, string value, params Type[] componentTypes)
    {
        GameObject card = new GameObject(name, componentTypes);
        card.children.Add(new GameObject("Effect"));
        // The value child is named Damage or Heal and carries a Text, which the tests read by that
        // name.
        card.children.Add(new GameObject(value, typeof(Text)));
        return card;
    }
}
