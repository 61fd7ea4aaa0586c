/*
 * Applies the player's card effect: reading CardAttack on the same object, it shows the amount and
 * enemy health, then once attack or heal is set, subtracts damage from enemyHP or adds it to
 * playerHP, a single time thanks to i. Texts are found in Awake so they exist before Start hides
 * the dealt label. OnDisable clears that label and sets FlipOnClick.enemyTurn, which lets Deck
 * deal the enemy card.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Player : MonoBehaviour
{
    CardAttack cardAttack;
    Text dmg;
    Text Enemyhealth;
    Text dmgDealt;
    Text heal;
    Text healDealt;
    int i;





    void Awake()
    {
        cardAttack = GetComponent<CardAttack>();
        Enemyhealth = GameObject.Find("Health").GetComponent<Text>();
        // The card's kind is fixed by Deck.heal at spawn, so only that branch's texts are looked
        // up and later used.
        if (Deck.heal)
        {
            heal = GameObject.Find("Heal").GetComponent<Text>();
            healDealt = GameObject.Find("HealDealt").GetComponent<Text>();

        }
        else
        {
            dmgDealt = GameObject.Find("DmgDealt").GetComponent<Text>();
            dmg = GameObject.Find("Damage").GetComponent<Text>();
        }
              
    }
    void Start()
    {
        i = 0;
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
        Enemyhealth.text = "" + GameManager.enemyHP;
        if (Deck.heal)
        {
            heal.text = "" + cardAttack.damage;
            healDealt.text = "+" + cardAttack.damage;
        }
        else
        {
            dmg.text = "" + cardAttack.damage;
            dmgDealt.text = "-" + cardAttack.damage;
        }


        if (cardAttack.attack && i == 0)
        {
            GameManager.enemyHP -= cardAttack.damage;
            dmgDealt.gameObject.SetActive(true);
            i++;
        }

        if(cardAttack.heal && i == 0)
        {
            GameManager.playerHP += cardAttack.damage;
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
        FlipOnClick.enemyTurn = true;
    }



}
