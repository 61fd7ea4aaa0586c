/*
 * For the local player, asks the server a single time to spawn the card prefab at this object's
 * position with authority given to that player's connection; the counter i keeps the request from
 * repeating.
 */
using UnityEngine;
using UnityEngine.Networking;

public class MultiDeck : NetworkBehaviour
{
    public GameObject card;
    int i;
    void Start()
    {
        if (!isLocalPlayer)
            return;

    }

    // Update is called once per frame
    void Update()
    {
        if (!isLocalPlayer)
            return;
        
        if (i == 0)
        {
            i++;
            CmdSpawn();
       
        }

     }

    [Command]
    void CmdSpawn()
    {
        GameObject cardObject = Instantiate(card,transform.position, transform.rotation);
        NetworkServer.SpawnWithClientAuthority(cardObject, connectionToClient);
    }

}
