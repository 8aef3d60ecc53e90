/*
 * Picks a random clip with CharacterMovement.returnRandomAudio and plays it on the object's
 * AudioSource.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayRandomAudio : MonoBehaviour {
    public List<AudioClip> Clips;

    public void StartPlaying()
    {
        AudioSource Audio = GetComponent<AudioSource>();
        Audio.clip = CharacterMovement.returnRandomAudio(Clips);
        Audio.Play();
    }
}
