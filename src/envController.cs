/*
 * Scatters random scenery props beside the track in 50-unit slots along z. It spawns startAmount
 * props at Start and one more whenever the score advances a slot, so props stay about startAmount
 * × 50 units ahead of the score.
 */
using System.Collections.Generic;
using UnityEngine;

public class envController : MonoBehaviour {
	
	public List<GameObject> ObjectList;
	public int startAmount = 200;


	private int dupedProps;
	private float distributionDistance = 50f;
	private float _spawnWeedAverage;
	public float spawnWeedAverage = 10f;

	public GameObject weed;
	// Use this for initialization
	void Start () {
		_spawnWeedAverage = spawnWeedAverage;
		dupeProp (startAmount);
	}


	void dupeProp(int amount){
		for (int i = 0; i < amount; i++) {
			Quaternion rotation = Quaternion.Euler (0, Random.Range (0f, 360f), 0);
			// Each prop gets a random prefab, a random yaw, an x from Random.Range between -10 and
			// -50, and a z jittered by up to 5 around its slot.
			Instantiate(ObjectList[Random.Range(0, ObjectList.Count)], new Vector3(Random.Range(-10, -50), 0, dupedProps * distributionDistance + Random.Range(-5f, 5f)), rotation);
			dupedProps ++;
		}
	}

	
	// Update is called once per frame
	void Update () {
		// Example: with startAmount 200, dupedProps is 200 after Start. The threshold is then 0,
		// so the 201st prop spawns at score 0 and the 202nd waits for score 50.
		if (scoreController.score >= dupedProps * distributionDistance - startAmount * distributionDistance){
			dupeProp (1);
		}
	}

	void spawnWeed(){

		GameObject parent;
		if (!Camera.current) {
			parent = respawnController.Player;
		} else {
			parent = Camera.current.gameObject;
		}
		Instantiate (weed, new Vector3 (parent.transform.position.x + Random.Range(0, -150), -18, parent.transform.position.x + Random.Range(0f, -50f)), weed.transform.rotation);

	}
}
