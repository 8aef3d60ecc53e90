/*
 * Drops a spinning object that explodes once, on its first collision or on reaching y 0.46. The
 * explosion swaps the falling sound for a one-shot blast, throws nearby rigidbodies, hides Bottle,
 * plays the child particle system and destroys the object 5 seconds later.
 */
using UnityEngine;

public class flyDownAndExplode : MonoBehaviour
{
    private Rigidbody rBody;
    private bool exploded;
    public GameObject Bottle;
    private ParticleSystem explosionSystem;


    private AudioSource Audio;
    public AudioClip FallingDown;
    public AudioClip Explosion;
    // Use this for initialization
    void Start () {
        rBody = GetComponent<Rigidbody>();
        rBody.AddForce(Vector3.down * 100f);
        rBody.AddTorque(Vector3.up * 1000f);
        explosionSystem = GetComponentInChildren<ParticleSystem>();
        Audio=GetComponent<AudioSource>();
        Audio.clip = FallingDown;
        Audio.Play();

    }
	
	// Update is called once per frame
	void Update () {
	    if (transform.position.y <= 0.46)
	    {
	        Explode();
	    }
	}

    void OnCollisionEnter()
    {
        Explode();
    }

    void Explode()
    {

        // Both triggers can fire on many frames, so this flag limits the blast to one.
        if (exploded)
            return;
        exploded = true;
        Audio.Stop();
        Audio.PlayOneShot(Explosion);
        
        // The overlap sphere is centred on the player, while the explosion force below is centred
        // on this object.
        Collider[] hit =Physics.OverlapSphere(respawnController.Player.transform.position, 7);
        foreach (Collider col in hit)
        {
            Rigidbody r = col.GetComponent<Rigidbody>();
            if (r != null && !r.name.Contains("Tequila"))
            {
                print("added explosion force");
                // AddExplosionForce gives nothing to bodies more than 7 units from this object,
                // but every matched body still gets the upward push.
                r.AddExplosionForce(700, transform.position, 7);
                r.AddForce(Vector3.up*200);
            }
        }
        Bottle.SetActive(false);
        explosionSystem.Play();
        // The delay lets the explosion sound and particles play out before the object goes.
        Destroy(gameObject, 5);
    }
}
