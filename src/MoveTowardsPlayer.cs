/*
 * While Move is set, flies the object from StartPosition to Target over about duration seconds. It
 * then enables MoveRandomlyInCircle, centred on Target.
 */
using UnityEngine;

public class MoveTowardsPlayer : MonoBehaviour
{
    public bool Move;
    public Vector3 Target;
    public Vector3 StartPosition;
    private float timeAmount;
    private float duration = 1f;
    public bool isPlayingAudio = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!Move)
            return;
        // Lerp clamps at 1 and so reaches Target, which means this check ends the flight by the
        // time timeAmount reaches 1.
        if (Vector3.Distance(transform.position, Target) >
            3f)
        {
            timeAmount += Time.deltaTime / duration;
            transform.position = Vector3.Lerp(StartPosition, Target,
                timeAmount);
        }

        else
        {
            // The object needs a MoveRandomlyInCircle component. Clearing Move makes this branch
            // run once.
            MoveRandomlyInCircle wander = GetComponent<MoveRandomlyInCircle>();
            wander.enabled = true;
            wander.basestartpoint = Target;
            Move = false;
        }
    }

}
