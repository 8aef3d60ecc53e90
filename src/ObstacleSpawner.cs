/*
 * Lays obstacles along z at DistanceBetween spacing, keeping about StartValue of them ahead of the
 * score. Once more than StartValue + 15 exist, it destroys the oldest. init places the first
 * batch, whether called from outside or triggered by the static ResetMe flag, and nothing spawns
 * before it has run. Spawning and trimming pause while AnimationScript.animationRunning is true.
 */
using System.Collections.Generic;
using UnityEngine;


public class ObstacleSpawner : MonoBehaviour
{
    
	public float DistanceBetween = 0;
	public  List<GameObject> Obstacles;
	public  List<GameObject> ObstaclesPrefabs;
	public  Vector3 CurrentPos;
    public Transform StartPos;
	private int ObstacleCount = 0;

    public int StartValue = 0;

    public static bool ResetMe = false;
   
    private bool SpawnedFirst = false;
	// Use this for initialization
	void Start () 
	{
		

			
	}

    public void init(Vector3 StartPosition, bool AfterIntro)
    {
        // The first obstacle sits three spacings ahead of the start position, or two after the
        // intro.
        CurrentPos = new Vector3(StartPosition.x, StartPosition.y, StartPosition.z + (3 * DistanceBetween));
        if (AfterIntro)
        {
            CurrentPos = new Vector3(StartPosition.x, StartPosition.y, StartPosition.z + (2 * DistanceBetween));
        }

        ObstacleCount =0;

        // Old obstacles are destroyed through the current list before that list is replaced below.
        DeleteAllObstacles();
        SpawnedFirst = true;
        Obstacles = new List<GameObject>();
        SpawnObstacles(StartValue);
    }

    // Update is called once per frame
    void Update()
    {
        if (AnimationScript.animationRunning)
            return;

        if (ResetMe) {
            ResetMe = false;
            init(StartPos.position, false);
        }
	    if (SpawnedFirst)
	    {
	        // Example: StartValue 5, DistanceBetween 20. After init, ObstacleCount is 5 and the
	        // threshold is 0, so a sixth obstacle spawns at once and the next waits for score 20.
	        // At most one spawns per frame.
	        if (scoreController.score >= ObstacleCount*DistanceBetween - StartValue*DistanceBetween)
	        {
	            SpawnObstacles(1);
	        }

	        // Trims from the front of the list, where the earliest-placed obstacle is.
	        if (Obstacles.Count > StartValue + 15)
	        {
	            DecreaseList();
	        }

      
	    }
	}

    public void DeleteAllObstacles()
    {
        foreach (GameObject g in Obstacles)
        {
            Destroy(g);
        }
    }

    private void SpawnObstacles(int amount)
    {
        System.Random ran = new System.Random();

        for(int i= 0;i<amount;i++)
        {
             // An empty prefab list makes this index throw.
             GameObject obj = ObstaclesPrefabs[ran.Next(0,ObstaclesPrefabs.Count)];
             SpawnRandomObstacle(obj, CurrentPos);
             CurrentPos = new Vector3(CurrentPos.x, CurrentPos.y, CurrentPos.z+DistanceBetween);
        }

    }

    private void SpawnRandomObstacle(GameObject obj, Vector3 Pos)
        {
		

		// This counts spawns since init, not list size, so trimming never lowers the spawn
		// threshold.
		ObstacleCount ++;
		 GameObject obstacle = Instantiate(obj, Pos, Quaternion.identity);
         // Range(1, 100) yields 1 to 99, so 49 of 99 values keep the default facing and the rest
         // turn the obstacle 180 degrees about y.
         int rand = Random.Range(1, 100);
         if (rand < 50)
         {
             obstacle.transform.rotation = Quaternion.identity;
         }
         else {
             obstacle.transform.rotation = Quaternion.Euler(0, 180f, 0);
         }
		 Obstacles.Add(obstacle);
		 
      

    }

    private void DecreaseList()
    {
        GameObject first = Obstacles[0];
        Obstacles.RemoveAt(0);
        Destroy(first);
    }
}
