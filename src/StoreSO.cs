using UnityEngine;

/// <summary>
/// Keeps the five fighters' PlayerData in PlayerPrefs, because values written to the assets at
/// runtime are not kept between runs. players[0] is fighter 1.
/// </summary>
public class StoreSO : MonoBehaviour
{
    public static StoreSO instance;

    public PlayerData[] players;

    private void Awake()
    {
        instance = this;
    }

    public void Save()
    {
        for (int i = 0; i < players.Length; i++)
        {
            PlayerPrefs.SetFloat("Speed" + (i + 1), players[i].Speed);
            PlayerPrefs.SetInt("Health" + (i + 1), players[i].Health);
            PlayerPrefs.SetInt("speedcost" + (i + 1), players[i].speedcost);
            PlayerPrefs.SetInt("healthcost" + (i + 1), players[i].healthcost);
        }
    }

    /// <summary>
    /// A value that was never saved reads back as the asset's own, so the asset keeps it.
    /// </summary>
    public void Load()
    {
        for (int i = 0; i < players.Length; i++)
        {
            players[i].Speed = PlayerPrefs.GetFloat("Speed" + (i + 1), players[i].Speed);
            players[i].Health = PlayerPrefs.GetInt("Health" + (i + 1), players[i].Health);
            players[i].speedcost = PlayerPrefs.GetInt("speedcost" + (i + 1), players[i].speedcost);
            players[i].healthcost = PlayerPrefs.GetInt("healthcost" + (i + 1), players[i].healthcost);
        }
    }
}
