/*
 * Drives an enemy card: it keeps the health and amount texts current, slides down to y -2 to
 * attack or left to x -6 to heal depending on Deck.heal, and applies its random amount once. Texts
 * are found by name in Start for only the branch Deck.heal selects, so the flag must not change
 * while the card exists. Reaching the target clears FlipOnClick.enemyTurn and schedules
 * destruction.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Enemy : MonoBehaviour
{
    GameObject particle;
    public int damage;
    public bool attack2;
    public bool heal2;
    Text dmg;
    Text dmgDealt;
    Text heal;
    Text healDealt;
    Text playerHealth;
    int i;
    void Start()
    {
        if (Deck.heal)
        {
            healDealt = GameObject.Find("HealDealt2").GetComponent<Text>();
            heal = GameObject.Find("Heal").GetComponent<Text>();
        }
        else
        {
            dmgDealt = GameObject.Find("DmgDealt2").GetComponent<Text>();
            dmg = GameObject.Find("Damage").GetComponent<Text>();
        }
        particle = GameObject.Find("Effect");
        particle.gameObject.SetActive(false);
        playerHealth = GameObject.Find("Health2").GetComponent<Text>();
        damage = Random.Range(5, 50);
        if (Deck.heal)
        {
            healDealt.gameObject.SetActive(false);
        }
        else
        {
            dmgDealt.gameObject.SetActive(false);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        playerHealth.text = "" + GameManager.playerHP;
        if (Deck.heal)
        {
            heal.text = "" + damage;
            healDealt.text = "+" + damage;
        }
        else
        {
            dmg.text = "" + damage;
            dmgDealt.text = "-" + damage;
        }

        if (transform.position.y >= -2 && !Deck.heal)
        {
            transform.Translate(0f, -5 * Time.deltaTime, 0f);

        }
        if (transform.position.y <= -2 && !Deck.heal)
        {
            FlipOnClick.enemyTurn = false;
            attack2 = true;
            particle.gameObject.SetActive(true);
            Destroy(gameObject, 1.7f);
        }
        // The counter i applies the damage a single time, although attack2 stays true on every
        // frame until the card is destroyed.
        if (attack2 && i == 0)
        {
            GameManager.playerHP -= damage;
            dmgDealt.gameObject.SetActive(true);
            i++;
        }
        if (transform.position.x >= -6 && Deck.heal)
        {
            transform.Translate(-5f * Time.deltaTime, 0f, 0f);
        }
        if (transform.position.x <= -6 && Deck.heal)
        {
            FlipOnClick.enemyTurn = false;
            heal2 = true;
            particle.gameObject.SetActive(true);
            Destroy(gameObject, 1.7f);
           
        }
        if (heal2 && i == 0)
        { 
            // An enemy heal card raises enemyHP by the same 5 to 49 amount.
            GameManager.enemyHP += damage;
            healDealt.gameObject.SetActive(true);
            i++;
            
        }
    }

    void OnDisable()
    {
        if (Deck.heal)
        {
            healDealt.text = "";
        }
        else
        {
            dmgDealt.text = "";
        }
        // OnDisable runs when the destroyed card goes away, so the player's turn starts after the
        // 1.7 second delay.
        FlipOnClick.myTurn = true;

    }
}
