/*
 * Lays a row of wall modules along the negative x axis from a pool of template objects. Start
 * zeroes the templates' positions, places the optional fixed first module, then asks
 * generateWallSegment for ten more. Every placed module sits 20 units further along x than the one
 * before, tracked by the shared curModuleCount.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour {
    public List<GameObject> WallSegment;
    public GameObject AlwaysFirst;
    public List<GameObject> LevelModules;
    public int curModuleCount;
    private int ModuleBefore;

    // Use this for initialization
    void Start () {
        // Replaced on start, so anything assigned in the inspector is discarded.
        LevelModules = new List<GameObject>();
        foreach(GameObject G in WallSegment) {
            G.transform.position = Vector3.zero;
        }

        if (AlwaysFirst != null) {
            GameObject newMod = Instantiate(AlwaysFirst, AlwaysFirst.transform.position, AlwaysFirst.transform.rotation);
            newMod.SetActive(true);
            // With curModuleCount 0 and this object at x=5, the module lands at x=5; the count
            // then advances, so the next one lands at x=-15.
            newMod.transform.position = new Vector3(transform.position.x - (20 * curModuleCount), 0, 0);
            curModuleCount++;
        }

        generateWallSegment(10);
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void generateWallSegment(int ModuleCount) {
        // With no templates it logs and places nothing.
        if (WallSegment == null || WallSegment.Count == 0) {
            print("Modules Empty!!");
            return;

        } else {
            for (int i = 0; i < ModuleCount; i++) {

                int Module = UnityEngine.Random.Range(0, WallSegment.Count);
                // Rerolls until the pick differs from the previous one, so one template never
                // repeats back to back. The count check stops an endless loop when there is only
                // one template. ModuleBefore starts at 0, so with several templates the first pick
                // also avoids index 0.
                while (ModuleBefore == Module && WallSegment.Count > 1) {
                    Module = UnityEngine.Random.Range(0, WallSegment.Count);
                }

                GameObject newObj = WallSegment[Module];
                GameObject newMod = Instantiate(newObj, newObj.transform.position, newObj.transform.rotation);
                newMod.SetActive(true);
                newMod.transform.position = new Vector3(transform.position.x - (20 * curModuleCount), 0, 0);
                curModuleCount++;

                // The newest module goes to the front of the list.
                LevelModules.Insert(0, newMod);
                ModuleBefore = Module;

            }
        }

    }
}
