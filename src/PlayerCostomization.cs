/*
 * Lets the player spend saved coins to raise the health and speed of the chosen fighter, which is
 * one of five PlayerData assets. OnEnable reads the CurrentPlayer index, calls
 * StoreSO.instance.Load, and copies that fighter's stats and prices into the sliders, labels and
 * cost fields. The upgrade buttons change a slider, write the new stat and raised price back into
 * the same asset, and store the remaining coins under the cash key. After each purchase
 * MenuManager.Cash redraws the balance, and OnDisable calls StoreSO.instance.Save.
 */
using UnityEngine.UI;
using UnityEngine;
public class PlayerCostomization : MonoBehaviour
{
    /// <summary>
    /// Fighter number 1 to 5, set in OnEnable; any other value makes both upgrade methods skip the
    /// stat change while still writing coins back.
    /// </summary>
    public int playerIndex;

    /// <summary>
    /// Prices of the next health and speed upgrade for the current fighter, loaded from its
    /// PlayerData and raised after each paid press.
    /// </summary>
    public int healthcost;
    public int speedcost;

    /// <summary>
    /// Working coin balance, read from the cash key in Start and written back after every upgrade
    /// press that has enough coins.
    /// </summary>
    public int coins;
    public int currentCoins;

    public MenuManager mM;

    [Space(8)]
    [Header("UI")]
    public Slider speedSlider, healthSlider;
    public Text healthText, speedText, healthCostText, speedCostText;
    [Space(8)]
    [Header("Data")]
    public PlayerData player1;
    [Space(8)]
    [Header("Data")]
    public PlayerData player2;
    [Space(8)]
    [Header("Data")]
    public PlayerData player3;
    [Space(8)]
    [Header("Data")]
    public PlayerData player4;
    [Space(8)]
    [Header("Data")]
    public PlayerData player5;
    [Header("values")]
    public int healthValue;
    public float speedValue;
    private void Start()
    {
        // Start runs after the first OnEnable, so the balance is loaded separately from the
        // fighter data.
        coins = PlayerPrefs.GetInt("cash");
    }
    private void FixedUpdate()
    {
    }
    /// <summary>
    /// Each press adds 2 to the health slider. The price checked is the price taken, and the cost
    /// is raised after. For fighter 1 at cost 100, the press needs and takes 100 coins.
    /// </summary>
    public void HealthUpgrade()
    {
        print(playerIndex);
        // A press with too few coins changes nothing and saves nothing.
        if (coins >= healthcost)
        {
            if (playerIndex == 1)
            {
                // Slider.value clamps to maxValue, so health never passes the slider's range.
                // CeilToInt turns the float slider value into the whole Health number: a value of
                // 10 becomes 12 after the press.
                healthSlider.value += 2;
                healthValue = Mathf.CeilToInt(healthSlider.value);
                player1.Health = healthValue;
                healthText.text = healthValue.ToString();
                // The price rises by a fixed step per fighter: 20, 21, 22, 22 and 23 for fighters
                // 1 to 5. For fighter 2 at a cost of 100 with 150 coins, the press leaves 50 coins
                // and a new cost of 121.
                if (healthSlider.value != healthSlider.maxValue)
                {
                    coins -= healthcost;
                    healthcost += 20;
                    player1.healthcost = healthcost;
                    healthCostText.text = healthcost.ToString();
                }
                else
                {
                    print("Fully Upgraded");
                }
            }
            else if (playerIndex == 2)
            {
                healthSlider.value += 2;
                healthValue = Mathf.CeilToInt(healthSlider.value);
                player2.Health = healthValue;
                healthText.text = healthValue.ToString();
                if (healthSlider.value != healthSlider.maxValue)
                {
                    coins -= healthcost;
                    healthcost += 21;
                    player2.healthcost = healthcost;
                    healthCostText.text = healthcost.ToString();
                }
                else
                {
                    print("Fully Upgraded");
                }
            }
            else if (playerIndex == 3)
            {
                healthSlider.value += 2;
                healthValue = Mathf.CeilToInt(healthSlider.value);
                player3.Health = healthValue;
                healthText.text = healthValue.ToString();
                if (healthSlider.value != healthSlider.maxValue)
                {
                    coins -= healthcost;
                    healthcost += 22;
                    player3.healthcost = healthcost;
                    healthCostText.text = healthcost.ToString();
                }
                else
                {
                    print("Fully Upgraded");
                }
            }
            else if (playerIndex == 4)
            {

                healthSlider.value += 2;
                healthValue = Mathf.CeilToInt(healthSlider.value);
                player4.Health = healthValue;
                healthText.text = healthValue.ToString();
                if (healthSlider.value != healthSlider.maxValue)
                {
                    coins -= healthcost;
                    healthcost += 22;
                    player4.healthcost = healthcost;
                    healthCostText.text = healthcost.ToString();
                }
                else
                {
                    print("Fully Upgraded");
                }
            }
            else if (playerIndex == 5)
            {
                healthSlider.value += 2;
                healthValue = Mathf.CeilToInt(healthSlider.value);
                player5.Health = healthValue;
                healthText.text = healthValue.ToString();
                if (healthSlider.value != healthSlider.maxValue)
                {
                    coins -= healthcost;
                    healthcost += 23;
                    player5.healthcost = healthcost;
                    healthCostText.text = healthcost.ToString();
                }
                else
                {
                    print("Fully Upgraded");
                }
            }
            // Saving here means the next Start, and the MenuManager.Cash call just after, read the
            // reduced balance.
            PlayerPrefs.SetInt("cash", coins);
            mM.Cash();
        }
    }
    /// <summary>
    /// Works like HealthUpgrade but adds 0.2 to the speed slider and stores the raw float, with
    /// price steps of 12, 13, 14, 14 and 14 for fighters 1 to 5. Fighter 1 at a cost of 50 pays 50,
    /// and the next press costs 62.
    /// </summary>
    public void SpeedUpgrade()
    {
        if (coins >= speedcost)
        {
            if (playerIndex == 1)
            {
                speedSlider.value += 0.2f;
                player1.Speed = speedSlider.value;
                speedText.text = speedSlider.value.ToString();
                // Exact float equality holds once the slider clamps to maxValue; steps of 0.2 that
                // stop just below the top still take the paid branch.
                if (speedSlider.value != speedSlider.maxValue)
                {
                    coins -= speedcost;
                    speedcost += 12;
                    player1.speedcost = speedcost;
                    speedCostText.text = speedcost.ToString();
                }
                else
                {
                    print("Fully Upgraded");
                }
            }
            else if (playerIndex == 2)
            {
                speedSlider.value += 0.2f;
                player2.Speed = speedSlider.value;
                speedText.text = speedSlider.value.ToString();
                if (speedSlider.value != speedSlider.maxValue)
                {
                    coins -= speedcost;
                    speedcost += 13;
                    player2.speedcost = speedcost;
                    speedCostText.text = speedcost.ToString();
                }
                else
                {
                    print("Fully Upgraded");
                }
            }
            else if (playerIndex == 3)
            {
                speedSlider.value += 0.2f;
                player3.Speed = speedSlider.value;
                speedText.text = speedSlider.value.ToString();
                if (speedSlider.value != speedSlider.maxValue)
                {
                    coins -= speedcost;
                    speedcost += 14;
                    player3.speedcost = speedcost;
                    speedCostText.text = speedcost.ToString();
                }
                else
                {
                    print("Fully Upgraded");
                }
            }
            else if (playerIndex == 4)
            {
                speedSlider.value += 0.2f;
                player4.Speed = speedSlider.value;
                speedText.text = speedSlider.value.ToString();
                if (speedSlider.value != speedSlider.maxValue)
                {
                    coins -= speedcost;
                    speedcost += 14;
                    player4.speedcost = speedcost;
                    speedCostText.text = speedcost.ToString();
                }
                else
                {
                    print("Fully Upgraded");
                }
            }
            else if (playerIndex == 5)
            {
                speedSlider.value += 0.2f;
                player5.Speed = speedSlider.value;
                speedText.text = speedSlider.value.ToString();
                if (speedSlider.value != speedSlider.maxValue)
                {
                    coins -= speedcost;
                    speedcost += 14;
                    player5.speedcost = speedcost;
                    speedCostText.text = speedcost.ToString();
                }
                else
                {
                    print("Fully Upgraded");
                }
            }

            PlayerPrefs.SetInt("cash", coins);
            mM.Cash();
        }
    }
    private void OnEnable()
    {
        // A missing CurrentPlayer key reads 0 and is treated as fighter 1.
        playerIndex = PlayerPrefs.GetInt("CurrentPlayer");
        if (playerIndex == 0)
        {
            playerIndex = 1;
        }
        // Load is called before any PlayerData field is read, and Save is called in OnDisable, so
        // the two bracket each visit to this panel.
        StoreSO.instance.Load();
        if (playerIndex == 1)
        {
            // Costs come from the asset, so each fighter keeps its own price progress between
            // visits.
            healthSlider.value = player1.Health;
            healthValue = player1.Health;
            healthText.text = healthValue.ToString();
            healthcost = player1.healthcost;
            healthCostText.text = healthcost.ToString();

            speedSlider.value = player1.Speed;
            speedValue = player1.Speed;
            speedText.text = speedValue.ToString();
            speedcost = player1.speedcost;
            speedCostText.text = speedcost.ToString();
        }
        else if (playerIndex == 2)
        {
            healthSlider.value = player2.Health;
            healthValue = player2.Health;
            healthText.text = healthValue.ToString();
            healthcost = player2.healthcost;
            healthCostText.text = healthcost.ToString();

            speedSlider.value = player2.Speed;
            speedValue = player2.Speed;
            speedText.text = speedValue.ToString();
            speedcost = player2.speedcost;
            speedCostText.text = speedcost.ToString();
        }
        else if (playerIndex == 3)
        {
            healthSlider.value = player3.Health;
            healthValue = player3.Health;
            healthText.text = healthValue.ToString();
            healthcost = player3.healthcost;
            healthCostText.text = healthcost.ToString();

            speedSlider.value = player3.Speed;
            speedValue = player3.Speed;
            speedText.text = speedValue.ToString();
            speedcost = player3.speedcost;
            speedCostText.text = speedcost.ToString();
        }
        else if (playerIndex == 4)
        {
            healthSlider.value = player4.Health;
            healthValue = player4.Health;
            healthText.text = healthValue.ToString();
            healthcost = player4.healthcost;
            healthCostText.text = healthcost.ToString();

            speedSlider.value = player4.Speed;
            speedValue = player4.Speed;
            speedText.text = speedValue.ToString();
            speedcost = player4.speedcost;
            speedCostText.text = speedcost.ToString();
        }
        else if (playerIndex == 5)
        {
            healthSlider.value = player5.Health;
            healthValue = player5.Health;
            healthText.text = healthValue.ToString();
            healthcost = player5.healthcost;
            healthCostText.text = healthcost.ToString();

            speedSlider.value = player5.Speed;
            speedValue = player5.Speed;
            speedText.text = speedValue.ToString();
            speedcost = player5.speedcost;
            speedCostText.text = speedcost.ToString();
        }
    }
    private void OnDisable()
    {
        StoreSO.instance.Save();
    }
}
/// <summary>
/// Asset that can be created from the Create menu and holds one fighter's stats and current upgrade
/// prices; the upgrade methods write to it at runtime.
/// </summary>
[CreateAssetMenu]
public class PlayerData : ScriptableObject
{
    public float Speed;
    public int Health;
    public int speedcost;
    public int healthcost;
}
