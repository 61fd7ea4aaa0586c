/*
 * Plays scripted lines through Program.Command, as typed input would, and checks the resulting
 * scene objects, health values, Text strings and printed lines. Each test gets a new instance
 * whose constructor captures output and loads the Menu scene again. Waits are mostly chosen as
 * windows around timed events, checking a state just before and just after it changes.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Seed 1 draws attack cards for both sides, seed 2 a heal card for the player, seed 0 an attack
// card for the player and a heal card for the enemy.
public class GameTests
{
    StringWriter output = new StringWriter();

    public GameTests()
    {
        Program.output = output;
        Program.Open();
    }

    void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Command(line);
        }
    }

    void PlayCard(int seed, string wait)
    {
        Random.InitState(seed);
        Play("press Game", "wait 0.1", "click 0 -3.5", "wait " + wait);
    }

    /// <summary>
    /// Fails unless exactly one active component of type T exists.
    /// </summary>
    static T Find<T>() => Assert.Single(Object.FindObjectsOfType<T>());

    /// <summary>
    /// GameObject.Find sees only active objects, so reading an inactive Text fails with a null
    /// reference.
    /// </summary>
    static Text Text(string name) => GameObject.Find(name).GetComponent<Text>();

    static string Shown(string name) => Text(name).text;

    /// <summary>
    /// Anchors on the timestamp's closing bracket and the line end, so Health: 29 does not match a
    /// printed Health: 290.
    /// </summary>
    void Shows(string line) => Assert.Contains("] " + line + "\n", output.ToString());

    [Fact]
    public void MenuLoadsGameAndDeckDrawsPlayersCard()
    {
        Play("press Game", "wait 0.1");
        Shows("scene Game");
        Assert.Equal("PlayerCard(Clone)", Find<Player>().gameObject.name);
        Assert.NotNull(GameObject.Find("PlayerTurn"));
    }

    [Fact]
    public void ClickOnCardFlipsItAndClickBesideDoesNothing()
    {
        // Clicks two units right of the point that flips the card, and two seconds later the card
        // must still be unflipped.
        Play("press Game", "wait 0.1", "click 2 -3.5", "wait 2");
        FlipOnClick card = Find<FlipOnClick>();
        Assert.False(card.cardIsFliped);
        // 57 frames after the click CardTemp still exists; by frame 63 it is gone but the card is
        // not yet flipped, and by frame 93 it is.
        Play("click 0 -3.5", "wait 0.95");
        Assert.NotNull(GameObject.Find("CardTemp"));
        Play("wait 0.1");
        Assert.Null(GameObject.Find("CardTemp"));
        Assert.False(card.cardIsFliped);
        Play("wait 0.5");
        Assert.True(card.cardIsFliped);
    }

    [Fact]
    public void AttackCardHitsEnemyOnceThenEnemyDraws()
    {
        PlayCard(1, "2.7");
        CardAttack card = Find<CardAttack>();
        Assert.True(card.transform.position.y >= 2);
        Assert.Equal(300 - card.damage, GameManager.enemyHP);
        Assert.Equal("" + card.damage, Shown("Damage"));
        Assert.Equal("-" + card.damage, Shown("DmgDealt"));
        Shows("Health: " + GameManager.enemyHP);
        // After 1.65 more seconds the card has left the scene and health is unchanged, so the hit
        // counted once.
        Play("wait 1.65");
        Assert.Empty(Object.FindObjectsOfType<CardAttack>());
        Assert.Equal(300 - card.damage, GameManager.enemyHP);
        Assert.InRange(Find<Enemy>().transform.position.y, 3f, 3.5f);
        Assert.NotNull(GameObject.Find("EnemyTurn"));
    }

    [Fact]
    public void HealCardHealsPlayerOnce()
    {
        PlayCard(2, "3");
        CardAttack card = Find<CardAttack>();
        Assert.True(card.transform.position.x <= -6);
        Assert.Equal(300 + card.damage, GameManager.playerHP);
        Assert.Equal("" + card.damage, Shown("Heal"));
        Assert.Equal("+" + card.damage, Shown("HealDealt"));
    }

    [Fact]
    public void EnemyAttackCardHitsPlayerThenTurnReturns()
    {
        PlayCard(1, "6");
        Enemy enemy = Find<Enemy>();
        Assert.True(enemy.transform.position.y <= -2);
        Assert.Equal(300 - enemy.damage, GameManager.playerHP);
        Assert.Equal("-" + enemy.damage, Shown("DmgDealt2"));
        Shows("Health2: " + GameManager.playerHP);
        Play("wait 1.8");
        Assert.Equal(300 - enemy.damage, GameManager.playerHP);
        Find<Player>();
        Assert.NotNull(GameObject.Find("PlayerTurn"));
    }

    [Fact]
    public void EnemyHealCardHealsEnemy()
    {
        PlayCard(0, "4.5");
        // Read after the player's seed 0 attack has landed, so the next check measures the enemy's
        // heal alone.
        int enemyHP = GameManager.enemyHP;
        Play("wait 1.5");
        Enemy enemy = Find<Enemy>();
        Assert.True(enemy.transform.position.x <= -6);
        Assert.Equal(enemyHP + enemy.damage, GameManager.enemyHP);
        Assert.Equal("+" + enemy.damage, Shown("HealDealt2"));
    }

    [Fact]
    public void GameOverShowsResultAndReturnsToMenu()
    {
        PlayCard(1, "1");
        // Set mid-attack so the coming hit ends the game; the next assert shows health held at 0
        // rather than going negative.
        GameManager.enemyHP = 1;
        Play("wait 1.7");
        Assert.Equal(0, GameManager.enemyHP);
        Assert.Equal("Winner $$", Shown("GameOver"));
        Assert.Equal(Color.green, Text("GameOver").color);
        // Menu is still absent 1.4 s after the result and present 0.2 s later, which bounds when
        // the return happens.
        Play("wait 1.4");
        Assert.Null(GameObject.Find("Menu"));
        Play("wait 0.2");
        Find<Menu>();

        Play("press Game", "wait 0.1");
        GameManager.playerHP = -5;
        Play("wait 0.1");
        Assert.Equal(0, GameManager.playerHP);
        Assert.Equal("Loser! :(", Shown("GameOver"));
        Assert.Equal(Color.red, Text("GameOver").color);
    }

    [Fact]
    public void NewGameAfterWinDrawsPlayersCard()
    {
        PlayCard(1, "1");
        GameManager.enemyHP = 1;
        // 3.5 seconds covers the return to the menu, after which a second game must deal a fresh
        // player card.
        Play("wait 3.5", "press Game", "wait 0.1");
        Assert.Equal("PlayerCard(Clone)", Find<Player>().gameObject.name);
    }

    [Fact]
    public void DuelShowsRollAndSyncedValueDecides()
    {
        Play("press Multiplayer", "wait 0.1");
        MultiAttack card = Find<MultiAttack>();
        int roll = card.damage;
        Assert.Equal("" + roll, Shown("DmgText"));
        // An equal synced value keeps the same card and names no winner.
        Play("sync " + roll, "wait 1.1");
        Assert.Same(card, Find<MultiAttack>());
        Assert.Equal("", Shown("WinText"));
        // A synced value one above the roll shows Winner!, and the card stays until the menu
        // returns about 0.1 s later.
        Play("sync " + (roll + 1), "wait 0.95");
        Assert.Equal("Winner!", Shown("WinText"));
        Find<MultiAttack>();
        Play("wait 0.1");
        Find<Menu>();

        Play("press Multiplayer", "wait 0.1", "sync 0");
        Assert.Equal("Loser!", Shown("WinText"));
    }
}
