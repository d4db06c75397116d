using UnityEngine;

/// <summary>
/// While isFire is set, PlayerProperties drains the player's health.
/// </summary>
public class OrbController : MonoBehaviour {

    public static bool isFire;
}
