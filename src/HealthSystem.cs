using UnityEngine;

/// <summary>
/// The hero's health. GameData sets both values from the chosen fighter's PlayerData.
/// </summary>
public class HealthSystem : MonoBehaviour
{
    public int MaxHp;
    public int CurrentHp;
}
