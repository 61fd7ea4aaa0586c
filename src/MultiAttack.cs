using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
public class MultiAttack : NetworkBehaviour
{
    [SyncVar]
    public int damage;
    Text dmgText;
    Text winText;
    int dmg;


    // Start is called before the first frame update
    void Start()
    {
        winText = GameObject.Find("WinText").GetComponent<Text>();
        dmgText = GameObject.Find("DmgText").GetComponent<Text>();
        // Every instance rolls its own value; the SyncVar only carries the server's value to
        // clients.
        damage = Random.Range(1,50);
        dmg = damage;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!hasAuthority)
            return;
        dmgText.text = "" + damage;
        // dmg holds the previous value and damage the value received through RpcDamage, so a win
        // or loss is decided only when they differ.
        if(dmg<damage)
        {
            winText.text = "Winner!";
            Invoke("LoadScene", 1f);
        }
        else if(dmg>damage)
        {
            winText.text = "Loser!";
            Invoke("LoadScene", 1f);
        }

        // A ClientRpc runs only when the server calls it, so the owner asks the server every frame
        // to send the server's value.
        CmdDamage();
        
    }
    [Command]
    void CmdDamage()
    {
        RpcDamage(damage);
    }
    [ClientRpc]
    void RpcDamage(int varDmg)

    {
        if (!hasAuthority)
            return;
        dmg = damage;
        damage = varDmg;
    }
    void LoadScene()
    {
        Application.LoadLevel("Menu");
    }
}
