/*
 * Handles a card's draw and flip animation. Any left click raycasts the scene and flips only an
 * object named PlayerCard(Clone), hiding the CardTemp back after 1 second and setting cardIsFliped
 * after 1.5 seconds, which CardAttack waits for. The static turn flags are shared with Deck,
 * Enemy, Player and GameManager.
 */
using UnityEngine;

public class FlipOnClick : MonoBehaviour
{
    Collider2D collider;
    Animator animator;
    GameObject cardBack;

    public bool cardIsFliped;
  

    void Start()
    {
        cardBack = GameObject.Find("CardTemp");
        animator = GetComponent<Animator>();
        collider = GetComponent<Collider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            OnClick();
        }

        if (myTurn)
        {
            // Clearing myTurn here makes the Draw trigger fire once per turn.
            myTurn = false;
            animator.SetTrigger("Draw");
        }

        if (cardIsFliped)
        {
            animator.enabled = false;

        }
    }

    void OnClick()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
        if (hit && hit.collider.gameObject.name == "PlayerCard(Clone)")
        {
            animator.SetTrigger("Flip");
            Invoke("FlipCard", 1);
            Invoke("CardIsFliped", 1.5f);
        }

    }

    void FlipCard()
    {
        cardBack.gameObject.SetActive(false);
    }
    void CardIsFliped()
    {
        cardIsFliped = true;

    }




    public static bool myTurn= true;
    public static bool enemyTurn;
}
