/*
 * Turns the stored high score into a rank title and writes it to the attached Text when UpdateText
 * is called.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class DisplayRank : MonoBehaviour {
	
	public string Rank;
	
	private static readonly Dictionary<int, string> Ranks = new Dictionary<int, string>() {
		{ 0   				, "brudda" },
		{ 500  				, "corporal brudda" },
		{ 1000  			, "seargeant brudda of the way" },
		{ 1500  			, "officer of the way" },
		{ 2000  			, "warlord of the way" },
		{ 2500  			, "warchief of the way" },
		{ 3000  			, "the supreme general leader of somaila" },
		{ 3500  			, "captain alex" },
		{ 4000  			, "the one and only commanda" },
		{ 10000 			, "if you read this, join discord: Xq7Lm2P" }
    };

    Text TextToDisplay;
	
	// Use this for initialization
	void Start () {
		TextToDisplay = this.gameObject.GetComponent<Text>();
	}
	
    // Update is called once per frame
	void Update () {
	}
	
	public void UpdateText()
	{
		// Thresholds sorted ascending so the last match is the highest one reached.
		var sortedKeys = from key in Ranks.Keys.ToList() orderby key select key;
		var HighScore = PlayerPrefs.GetInt("HighScore");
		// Picks the largest threshold strictly below the score: 1200 gives 1000, exactly 500 gives
		// 0, and a score of 0 matches nothing, so it defaults to 0, the lowest rank.
		int PreviousKey = sortedKeys.LastOrDefault (x => x < HighScore );
		TextToDisplay.text = Ranks[ PreviousKey ];
        
        // The text is always refreshed, but Rank is assigned only when it changes.
        if( Ranks[ PreviousKey ] == Rank )  return;
		
        Rank = Ranks[ PreviousKey ];
	}
}
