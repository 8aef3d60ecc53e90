/*
 * Plays a crash. Start adds a Rigidbody, flings and spins the object, lights FireParticle and
 * plays JetDeath once. Each physics step then pushes it forward until it falls below y -19, when
 * it explodes once and is destroyed 4 seconds later.
 */
using UnityEngine;

public class hornetDeathScript : MonoBehaviour
{
    private Rigidbody rBody;
    private bool exploded;
    public GameObject FireParticle;

    public AudioClip JetDeath;
    public AudioClip BigExplosion;


    private AudioSource Audio;

	// Use this for initialization
	void Start () {
        rBody = gameObject.AddComponent<Rigidbody>();
        rBody.AddForce(new Vector3(300, 100, 500));
        rBody.AddTorque(Vector3.forward*-200);


        FireParticle.SetActive(true);

        Audio = GetComponent<AudioSource>();
        Audio.Stop();
        Audio.volume = 0.8f;
        Audio.clip = JetDeath;
        Audio.loop = false;
        Audio.Play();


    }
	
	void FixedUpdate ()
    {
        // Each physics step adds 1000 × the step length, for example 20 at a 0.02 s step.
        rBody.AddForce(Vector3.forward*1000f*Time.deltaTime);

        
	    if (transform.position.y <= -19)
	    {
	        Explode();
	    }
	}


    void Explode()
    {

        if (exploded)
            return;
        exploded = true;
        Audio.Stop();
        Audio.PlayOneShot(BigExplosion);
        // A kinematic body ignores forces, so the forward push above stops moving it.
        rBody.isKinematic = true;
        Destroy(gameObject, 4);
    }
}
