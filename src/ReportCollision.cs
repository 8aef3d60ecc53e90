using UnityEngine;

public class ReportCollision : MonoBehaviour
{
	void OnCollisionEnter(Collision Col)//reports collision to Character movement script
	{

		// Hits from the player itself or from "NoDie" objects never end the run.
		if(Col.collider.tag=="Player" || Col.collider.tag=="NoDie")
		{
			return;
		}
		transform.root.GetComponent<CharacterMovement>().GameOver(Col);//calls gameOver() function

	}
}
