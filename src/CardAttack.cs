/*
 * Moves a flipped player card up to y 2 to attack, or left to x -6 when Deck.heal is set, then
 * sets attack or heal, shows the shared Effect object and destroys the card after 1.7 seconds;
 * Player reads those flags and damage.
 */
using UnityEngine;
using UnityEngine.UI;
public class CardAttack : MonoBehaviour
{
    FlipOnClick flipOnClick;
    GameObject particle;
    public int damage;
    public bool attack;
    public bool heal;
   void Start()
    {
        flipOnClick = GetComponent<FlipOnClick>();
        particle = GameObject.Find("Effect");
        particle.gameObject.SetActive(false);
        // Integer Random.Range excludes the upper bound, so the amount is 5 to 49 and serves for
        // both damage and healing.
        damage = Random.Range(5, 50);
    }

    // Update is called once per frame
    void Update()
    {
        if (flipOnClick.cardIsFliped && !Deck.heal)
        {
            if (transform.position.y <= 2)
            {
                transform.Translate(0f, 5 * Time.deltaTime, 0f);
            }

        }

        if (transform.position.y >= 2 && !Deck.heal)
        {
            attack = true;
            particle.gameObject.SetActive(true);
            Destroy(gameObject, 1.7f);
        }
        if (flipOnClick.cardIsFliped && Deck.heal)
        {
            if(transform.position.x >= -6)
            {
                transform.Translate(-5f * Time.deltaTime, 0f, 0f);
            }

        }

        if (transform.position.x <= -6 && Deck.heal)
        {
            heal = true;
            particle.gameObject.SetActive(true);
            Destroy(gameObject, 1.7f);
        }
    }



}
