/*
 * Streams track segments ahead along z and trims the oldest ones. init destroys the current
 * segments and lays StartValue random prefabs, DistanceBetween apart, starting from the start
 * position's x and z. Each Update then adds one segment whenever the static score reaches the
 * threshold for the current count. It destroys the oldest once the list exceeds StartValue plus 5.
 * Another script can request a rebuild through the static ResetMe flag, which Update consumes on
 * its next frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SegmentSpawner : MonoBehaviour {
    public float DistanceBetween;
    public List<GameObject> Segment;
    public List<GameObject> SegmentPrefabs;
    Vector3 CurrentPos;
    public Transform StartPos;
    public int SegmentCount;
    bool SpawnedFirst = false;
    private scoreController Scrctrl;
    public static bool ResetMe = false;
    public int StartValue = 20;

    // Use this for initialization
    void Start () {
        DefaultInit();
        Scrctrl = GameObject.FindGameObjectWithTag("GameController").GetComponent<scoreController>();
        
       
    }

    public void DefaultInit() {
        init(StartPos.position,false);
    }

    public void init(Vector3 StartPosition, bool AfterIntro) {
        SpawnedFirst = false;
        // Height is fixed at -20 whatever the start position's y is.
        CurrentPos = new Vector3(StartPosition.x, -20, StartPosition.z);
        SegmentCount = 0;

        // Runs before Segment is replaced, so the previous run's instances are removed; this needs
        // Segment to be non-null on the first call.
        DestroyAllSegments();

        print("Score: " + scoreController.score);

        Segment = new List<GameObject>();


        SpawnSegments(StartValue);
        
        SpawnedFirst = true;
    }

    public void DestroyAllSegments() {
        foreach (GameObject obj in Segment) {
            Destroy(obj);
        }
    }

    // Update is called once per frame
    void Update () {

        if (ResetMe) {
            ResetMe = false;
            init(StartPos.position, false);
        }

        if (SpawnedFirst) {
            // With StartValue 20 and DistanceBetween 10, init leaves SegmentCount at 20, so the
            // threshold is 0 and one segment spawns at once. After that, each further 10 units of
            // score adds one, keeping about StartValue segments ahead.
            if (scoreController.score >= ((SegmentCount * DistanceBetween) - (StartValue * DistanceBetween))) {
                SpawnSegments(1);
            }

            // Removes one segment per frame at most, from the front of the list.
            if (Segment.Count > (StartValue + 5)) {
                DecreaseList();
            }
        }
    }

    // Spawn Segments

    void SpawnSegments(int amount) {
        System.Random random = new System.Random();

        for (int i = 0; i < amount; i++) {
            GameObject randomSegment = SegmentPrefabs[random.Next(0, SegmentPrefabs.Count)];
            SpawnRandomSegment(randomSegment, CurrentPos);
            // Only z advances, so segments form a straight line.
            CurrentPos = new Vector3(CurrentPos.x, CurrentPos.y, CurrentPos.z + DistanceBetween);

        }
    }


    void SpawnRandomSegment(GameObject obj, Vector3 Pos) {
        // Counts every segment spawned since init, including ones later destroyed; the spawn
        // threshold depends on this.
        SegmentCount++;
        GameObject tempObj = Instantiate(obj, Pos, Quaternion.identity);

        Segment.Add(tempObj);
    }

    void DecreaseList() {
        GameObject tempObj = Segment[0];
        Segment.RemoveAt(0);
        Destroy(tempObj);
    }
}
