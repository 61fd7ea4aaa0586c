/*
 * Holds both health totals as statics, resets them and the turn flags when the scene starts, and
 * each frame checks for a loss or win, clamping health at zero, showing the result and loading the
 * Menu scene after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour
{
    public static int enemyHP;
    public static int playerHP;
    public Text overText;
    void Start()
    {
        // Statics outlive the scene, so they are reset on each load.
        enemyHP = 300;
        playerHP = 300;
        FlipOnClick.myTurn = true;
        FlipOnClick.enemyTurn = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(playerHP <= 0)
        {
            playerHP = 0;
            overText.gameObject.SetActive(true);
            overText.text = "Loser! :(";
            overText.color = Color.red;

            Invoke("LoadLevel", 1.5f);
                

        }
        if(enemyHP <= 0)
        {
            enemyHP = 0;
            overText.gameObject.SetActive(true);
            overText.text = "Winner $$";
            overText.color = Color.green;

            Invoke("LoadLevel", 1.5f);


        }

 
    }
    void LoadLevel()
    {
       
        SceneManager.LoadScene("Menu");
    }
}
