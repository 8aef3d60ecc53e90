/*
 * Keeps the object at the fixed x and y from distance while tracking the player's z plus
 * distance.z. It runs in LateUpdate, so it uses the player's position after this frame's movement.
 * At Start, the player from respawnController replaces the inspector one.
 */
using UnityEngine;

public class followPlayer : MonoBehaviour
{


    public GameObject Player;
    public Vector3 distance = new Vector3();

	void Start () {
        if (respawnController.Player != null)
            Player = respawnController.Player;
        
	}

    void LateUpdate ()
    {
        if (Player != null)
        {
            transform.position = new Vector3(distance.x, distance.y, Player.transform.position.z+distance.z);
        }
       
	}
}
