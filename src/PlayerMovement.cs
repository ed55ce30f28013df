using UnityEngine;

/// <summary>
/// The hero's movement. GameData sets walkSpeed from the PlayerData whose number is PlayerIndex.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public int PlayerIndex;
    public float walkSpeed;
}
