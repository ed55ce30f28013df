/*
 * Removes the coin when a collider tagged Player touches it, logging one message on every
 * collision and another on pickup.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionEnter(Collision col)
    {
        print("outtttttttttttttt Coinsssssssssssssss");
        if(col.gameObject.tag == "Player")
        {
            print("Adddddddddddddddddddddddddddd Coinsssssssssssssss");
            Destroy(this.gameObject);
        }
        
        
    }
}
