/*
 * Seeds 200 coins, clicks three purchases in order, and checks the stored counts: the first two
 * use up the balance, so the third buys nothing.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    [Fact]
    public void BuyingThroughTheButtonsSpendsCoinsOnlyWhenTheyCoverThePrice()
    {
        PlayerPrefs.SetInt("Ebola", 200);
        Load();

        Do("click BuyHeadstart", "click BuyBrake", "click BuyInvincible");

        Assert.Equal(1, PlayerPrefs.GetInt("NumHeadstars"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumBrakes"));
        Assert.Equal(0, PlayerPrefs.GetInt("NumInvincible"));
        Assert.Equal(0, PlayerPrefs.GetInt("Ebola"));
        Assert.Contains("text Coins: 0", Output("show"));
    }
}
