/*
 * On Awake, reparents the object under a new empty holder, then moves that holder along z at 12
 * units per second, carrying the object with it.
 */
using UnityEngine;

public class flyForward : MonoBehaviour
{
    private GameObject obj;

    void Awake()
    {
        obj = new GameObject("Igetdestroyed");
        transform.parent = obj.transform;
    }
    void Update()
    {

        obj.transform.position += new Vector3(0, 0, Time.deltaTime * 12f);
    }
}
