/*
 * Holds a fixed table of short text lines and returns one at random through the static
 * GetRandomMessage, which needs no instance. Start and Update do nothing.
 */
using UnityEngine;

public class ShowRandomMessage : MonoBehaviour {

    /// <summary>
    /// Static, so every instance shares one array; its length bounds the random index in
    /// GetRandomMessage.
    /// </summary>
    static string[] TrumpMessages = {
    "do not ran",
    "i thot i lost u master",
    "you dont know da way",
    "do it for da quin",
    "collect more ebola",
    "you must have ebola to know da way",
    "do u want me to drink yur blood?!",
    "spit on him",
    "let us conquer",
    "the quin died, we must find new one",
    "cluck cluck cluck the language of zimbabwe cluck cluck cluck",
    "what hapend to my brudda?!",
    "brudda you must get up",
    "fight the penguins",
    "you were a good man my brudda",
    "if u dont know da wey u ar not welcom",
    "uganda warriors unite",
    "dat is not da wey bruddas",
    "da qwin is da wey",
    "qwin is ebola",
    "sniff sniff. da quin is near",
    "u must follow de wey",
    "you cause bad luck for uganda",
    "kill all penguins",
    "dis is the wey of de devul",
    "quin quin quin quin quin quin",
    "uganda army togeter we conquer",
    "do you understand wat im telling you",
    "it is ur job to complet de mission my brudda",
    "you have lost de wey",
    "u have to have a very high iq to understand uganda",
    "we must return to uganda",
    "why are you runnin",
    "for uganda we'll screm and shout",
    "spit on da non believa",
    "de wae is lost my bradda"
};


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

    }

    public static string GetRandomMessage() {
        // Next excludes its upper bound, so the index runs from 0 to Length - 1 and every entry
        // can be picked. An empty array would make the lookup below throw.
        System.Random random = new System.Random();
        return TrumpMessages[random.Next(0, TrumpMessages.Length)];
    }
}
