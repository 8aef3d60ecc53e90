/*
 * Keeps the coin balance in PlayerPrefs under the key "Ebola" and exposes the coin prefab as a
 * static field for spawners.
 */
using UnityEngine;

public class CoinController : MonoBehaviour {

    public GameObject CoinPrefab;
    public static GameObject CoinPrefabStatic;

    void Awake()
    {
        // coinLocationScript reads this in its own Awake, so this Awake must run first or that
        // read gets null.
        CoinPrefabStatic = CoinPrefab;
    }

    public static int CoinCount
    {
        get{
            return PlayerPrefs.GetInt("Ebola");
        }
    }

    public static void DecreaseCoins( int amount )
    {
        // Subtraction is refused only when the balance is already zero or less, so 3 minus 5
        // leaves -2; Buy checks the price first.
        if( PlayerPrefs.GetInt( "Ebola" ) <= 0 ) { return; }
        PlayerPrefs.SetInt("Ebola", PlayerPrefs.GetInt("Ebola") - amount );
    }

    public static void IncreaseCoins( int amount )
    {
        PlayerPrefs.SetInt( "Ebola", PlayerPrefs.GetInt("Ebola") + amount );
    }
}
