using UnityEngine;

/// <summary>
/// Prices of the store's items in coins.
/// </summary>
public class StoreController : MonoBehaviour {
    public static int PriceInvincible = 100;
    public static int PriceBrake = 50;
    public static int PriceHeadstart = 150;
}
