/*
 * Spawns one card per turn. The counter i alternates between 0 and 1, so each turn flag,
 * FlipOnClick.myTurn or FlipOnClick.enemyTurn, yields a single card even if the flag stays set for
 * more frames. The static heal flag is set before Instantiate, so the new card's scripts read the
 * right kind from their first callback.
 */
using UnityEngine;

public class Deck : MonoBehaviour
{
    public GameObject card;
    public GameObject enemyCard;
    public GameObject playerTurn;
    public GameObject enemyTurn;
    public GameObject playerHealCard;
    public GameObject enemeyHealCard;
    public static bool heal;
    int i;
    int randomNumber;

    // Update is called once per frame
    void Update()
    {
        if (FlipOnClick.myTurn && i == 0)
        {
            // The range is 1 to 4, so a roll of 4, one chance in four, deals a heal card instead
            // of an attack card.
            randomNumber = Random.Range(1, 5);
            playerTurn.gameObject.SetActive(true);
            enemyTurn.gameObject.SetActive(false);
            i++;
            if(randomNumber != 4)
            {
                heal = false;
                Instantiate(card, transform.position, transform.rotation); 
            }
            else
            {
                heal = true;
                Instantiate(playerHealCard, transform.position, transform.rotation);
            }


        }
        if (FlipOnClick.enemyTurn && i == 1)
        {
            randomNumber = Random.Range(1, 5);
            playerTurn.gameObject.SetActive(false);
            enemyTurn.gameObject.SetActive(true);
            i = 0;
            if(randomNumber != 4)
            {
                heal = false;
                Instantiate(enemyCard, new Vector2(0, 3.5f), transform.rotation);
            }
            else
            {
                heal = true;
                Instantiate(enemeyHealCard, new Vector2(0, 3.5f), transform.rotation);
            }


        }

    }
}
