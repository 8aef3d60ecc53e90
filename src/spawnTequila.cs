using UnityEngine;

/// <summary>
/// Drops tequila rockets around the player on death; respawnController.Die waits longer the more
/// were spawned.
/// </summary>
public class spawnTequila : MonoBehaviour {
    public static int spawnedRockets = 0;
    public GameObject RocketPrefab;
    public int NumRocketsToSpawnOnDeath = 4;
    public float Height = 20.0f;
    public float Spread = 5.0f;

    public void SpawnRocketsOnDeath()
    {
        var center = respawnController.Player.transform.position;

        for (var i = 0; i < NumRocketsToSpawnOnDeath; i++)
        {
            var position = new Vector3(center.x + Random.Range(-Spread, Spread), Height, center.z + Random.Range(-Spread, Spread));
            Instantiate(RocketPrefab, position, RocketPrefab.transform.rotation);
            spawnedRockets++;
        }
    }
}
