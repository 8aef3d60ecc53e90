/*
 * Spends coins on a consumable chosen by a one-letter code ("i", "b" or "h") and adds one to its
 * PlayerPrefs counter. Any other code, or too few coins, changes nothing.
 */
using UnityEngine;

public class Buy : MonoBehaviour {

    public void Purchase( string what )
    {
        switch (what)
        {
            case "i":
                // Affordability check: with 30 coins and a price of 25 the difference is 5, so the
                // purchase goes through; with 20 coins it is -5 and nothing changes.
                if ( ( CoinController.CoinCount - StoreController.PriceInvincible ) >= 0 )
                {
                    CoinController.DecreaseCoins( StoreController.PriceInvincible );
                    PlayerPrefs.SetInt("NumInvincible" , PlayerPrefs.GetInt( "NumInvincible" ) + 1 );
                }
                break;
            case "b":
                if ( ( CoinController.CoinCount - StoreController.PriceBrake ) >= 0 )
                {
                    CoinController.DecreaseCoins( StoreController.PriceBrake );
                    PlayerPrefs.SetInt("NumBrakes" , PlayerPrefs.GetInt( "NumBrakes" ) + 1);
                }
                break;
            case "h":
                if ( ( CoinController.CoinCount - StoreController.PriceHeadstart ) >= 0 )
                {
                    CoinController.DecreaseCoins( StoreController.PriceHeadstart );
                    // The headstart count is stored under this exact key spelling, so any reader
                    // must use the same key.
                    PlayerPrefs.SetInt("NumHeadstars" , PlayerPrefs.GetInt( "NumHeadstars" ) + 1);
                }
                break;
            default:
                break;
        }
    }
}
