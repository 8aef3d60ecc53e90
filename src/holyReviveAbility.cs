/*
 * Shows the TrumpMovement halo and starts TrumpMovement's SetInvincible coroutine for
 * levelTime[boughtLevel] seconds; a timer hides the halo after the same wait. boughtLevel indexes
 * both arrays, so it must stay between 0 and 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class holyReviveAbility : SpecialAbilities
{

    private bool isActive = false;
    public int boughtLevel = 0;
    public int[] levelCost = new int[]{10,20,40,80,160};
    public int[] levelTime = new int[] { 5, 10, 15, 20, 25 };

    private GameObject Heiligenschein;
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void activateAbility()
    {
        Heiligenschein = TrumpMovement.Heiligenschein;
        Heiligenschein.SetActive(true);
        // Example: boughtLevel 2 gives 15 seconds for both the invincibility and the halo.
        StartCoroutine(TrumpMovement.SetInvincible(levelTime[boughtLevel], false));
        StartCoroutine(timer());

    }

    public IEnumerator timer()
    {
        yield return new WaitForSeconds(levelTime[boughtLevel]);
        Heiligenschein.SetActive(false);
    }
    public void buyLevel()
    {
        // The level is raised before the cost lookup, so buying from level 0 passes levelCost[1],
        // which is 20.
        boughtLevel++;
        CoinController.DecreaseCoins(levelCost[boughtLevel]);
    }
}
