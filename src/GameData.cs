/*
 * Applies per-character stats to the player at start. It reads the index from the Player-tagged
 * object's PlayerMovement, picks the matching PlayerData among five fields, and copies its Speed
 * into walkSpeed and its Health into both max and current HP.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{
    /// <summary>
    /// Fields are matched by number to PlayerIndex: player1 serves index 1, and so on.
    /// </summary>
    public PlayerData player1;
    public PlayerData player2;
    public PlayerData player3;
    public PlayerData player4;
    public PlayerData player5;

    public int currentPlayer;
    // Start is called before the first frame update 
    void Start()
    {
        // Start needs an object tagged Player that carries PlayerMovement and HealthSystem; the
        // object the tag search returns is the one configured.
        currentPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>().PlayerIndex;
        // Any index outside 1 to 5 leaves walkSpeed and HP at whatever the components already
        // hold.
        if(currentPlayer == 1)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>().walkSpeed = player1.Speed;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().MaxHp = player1.Health;
            // Setting current HP equal to max starts the character at full health, e.g. Health 100
            // gives 100 of 100.
            GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().CurrentHp = player1.Health;
        }
        else if(currentPlayer == 2)
        {
             GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>().walkSpeed = player2.Speed;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().MaxHp = player2.Health;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().CurrentHp = player2.Health;
        }
        else if(currentPlayer == 3)
        {
             GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>().walkSpeed = player3.Speed;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().MaxHp = player3.Health;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().CurrentHp = player3.Health;
        }
        else if(currentPlayer == 4)
        {
             GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>().walkSpeed = player4.Speed;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().MaxHp = player4.Health;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().CurrentHp = player4.Health;
        }
        else if(currentPlayer == 5)
        {
             GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>().walkSpeed = player5.Speed;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().MaxHp = player5.Health;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().CurrentHp = player5.Health;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
