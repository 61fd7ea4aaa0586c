using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays through the start's scenes. Seed 1 draws an attack card for each side, seed 2 a
// heal card for the player, seed 0 an attack card for the player and a heal card for the enemy.
public class GameTests
{
    StringWriter output = new StringWriter();

    public GameTests()
    {
        Program.output = output;
        Program.Open();
        FlipOnClick.myTurn = true;
        FlipOnClick.enemyTurn = false;
    }

    void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Command(line);
        }
    }

    void StartGame(int seed, string wait)
    {
        Random.InitState(seed);
        Play("press Game", "wait 0.1", "click 0 -3.5", "wait " + wait);
    }

    static T Find<T>() => Assert.Single(Object.FindObjectsOfType<T>());

    void Shows(string line) => Assert.Contains("] " + line + "\n", output.ToString().Replace("\r", ""));

    [Fact]
    public void MenuLoadsGameAndDeckDrawsPlayersCard()
    {
        Play("press Game", "wait 0.1");
        Shows("scene Game");
        Assert.Equal("PlayerCard(Clone)", Find<Player>().gameObject.name);
        Assert.NotNull(GameObject.Find("PlayerTurn"));
        Assert.Null(GameObject.Find("EnemyTurn"));
    }

    [Fact]
    public void ClickOnCardFlipsItAndClickBesideDoesNothing()
    {
        Play("press Game", "wait 0.1", "click 2 -3.5", "wait 2");
        FlipOnClick card = Find<FlipOnClick>();
        Assert.False(card.cardIsFliped);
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
        StartGame(1, "2.7");
        CardAttack card = Find<CardAttack>();
        Assert.True(card.transform.position.y >= 2);
        Assert.Equal(300 - card.damage, GameManager.enemyHP);
        Shows("Damage: " + card.damage);
        Shows("DmgDealt: -" + card.damage);
        Shows("Health: " + GameManager.enemyHP);
        Play("wait 1.65");
        Assert.Empty(Object.FindObjectsOfType<CardAttack>());
        Assert.Equal(300 - card.damage, GameManager.enemyHP);
        Vector3 enemy = Find<Enemy>().transform.position;
        Assert.Equal(0, enemy.x);
        Assert.InRange(enemy.y, 3f, 3.5f);
        Assert.NotNull(GameObject.Find("EnemyTurn"));
    }

    [Fact]
    public void HealCardHealsPlayerOnce()
    {
        StartGame(2, "3");
        CardAttack card = Find<CardAttack>();
        Assert.True(card.transform.position.x <= -6);
        Assert.Equal(300 + card.damage, GameManager.playerHP);
        Shows("Heal: " + card.damage);
        Shows("HealDealt: +" + card.damage);
    }

    [Fact]
    public void EnemyAttackCardHitsPlayerThenTurnReturns()
    {
        StartGame(1, "6");
        Enemy enemy = Find<Enemy>();
        Assert.True(enemy.transform.position.y <= -2);
        Assert.Equal(300 - enemy.damage, GameManager.playerHP);
        Shows("DmgDealt2: -" + enemy.damage);
        Shows("Health2: " + GameManager.playerHP);
        Play("wait 1.8");
        Assert.Empty(Object.FindObjectsOfType<Enemy>());
        Assert.Equal(300 - enemy.damage, GameManager.playerHP);
        Find<Player>();
        Assert.NotNull(GameObject.Find("PlayerTurn"));
    }

    [Fact]
    public void EnemyHealCardHealsEnemy()
    {
        StartGame(0, "4.5");
        int enemyHP = GameManager.enemyHP;
        Play("wait 1.5");
        Enemy enemy = Find<Enemy>();
        Assert.True(enemy.transform.position.x <= -6);
        Assert.Equal(enemyHP + enemy.damage, GameManager.enemyHP);
        Shows("HealDealt2: +" + enemy.damage);
    }

    [Fact]
    public void GameOverShowsResultAndReturnsToMenu()
    {
        StartGame(1, "1");
        GameManager.enemyHP = 1;
        Play("wait 1.7");
        Text overText = GameObject.Find("GameOver").GetComponent<Text>();
        Assert.Equal(0, GameManager.enemyHP);
        Assert.Equal("Winner $$", overText.text);
        Assert.Equal(Color.green, overText.color);
        Play("wait 1.4");
        Assert.Null(GameObject.Find("Menu"));
        Play("wait 0.2");
        Shows("scene Menu");
        Find<Menu>();

        Play("press Game", "wait 0.1");
        GameManager.playerHP = -5;
        Play("wait 0.1");
        overText = GameObject.Find("GameOver").GetComponent<Text>();
        Assert.Equal(0, GameManager.playerHP);
        Assert.Equal("Loser! :(", overText.text);
        Assert.Equal(Color.red, overText.color);
    }
}
