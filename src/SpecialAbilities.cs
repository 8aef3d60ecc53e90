using UnityEngine;

/// <summary>
/// Base of the abilities; they act on the current player, which every respawn replaces.
/// </summary>
public class SpecialAbilities : MonoBehaviour {

    protected CharacterMovement TrumpMovement
    {
        get { return respawnController.Player.GetComponent<CharacterMovement>(); }
    }
}
