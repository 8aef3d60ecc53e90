using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared clips; static so any script can play them without a reference to this component.
/// </summary>
public class soundLibrary : MonoBehaviour {

    public AudioClip DoYouKnowTheWayClip;
    public AudioClip PickupClip;
    public List<AudioClip> EbolaClips;

    public static AudioClip DoYouKnowTheWay;
    public static AudioClip Pickup;
    public static List<AudioClip> EbolaList;

    void Awake()
    {
        DoYouKnowTheWay = DoYouKnowTheWayClip;
        Pickup = PickupClip;
        EbolaList = EbolaClips;
    }
}
