/*
 * Spins a coin and handles its pickup. The first trigger from an object whose root is tagged
 * Player hides the model and turns off the light. It also plays a pickup sound and, 0.3 s later, a
 * random clip on the player's AudioSource. Then it adds one coin, plays particles and destroys the
 * coin after one second.
 */
using UnityEngine;
using System.Collections;
public class coinPickup : MonoBehaviour
{
    public Transform CoinModel;
    public ParticleSystem CoinPickup;
    public Light coinLight;
    float turnSpeed = 100.0f;
    public static int totalSpawnedCoins = 0;
    bool pickedUp;
    AudioSource Audio;



    // Use this for initialization
    void Start ()
    {
        totalSpawnedCoins++;
        // The static counter staggers each coin's starting yaw by 25°, so the third coin spawned
        // starts at 75°.
        transform.rotation = Quaternion.Euler( new Vector3( 0.0f, totalSpawnedCoins * 25.0f, 0.0f ) );
    }

    // Update is called once per frame
    void Update ( )
    {
        transform.Rotate( new Vector3( 0.0f, Time.deltaTime * turnSpeed , 0.0f) );

        if( pickedUp ) CoinModel.gameObject.SetActive( false );
    }

    void OnTriggerEnter( Collider col )
    {
        // Stops a second collider on the player from counting the same coin twice.
        if( pickedUp ) return;

        if( col.transform.root.tag == "Player" )
        {
            pickedUp = true;

            coinLight.enabled = false;

            // The sounds play on the player's source, so the coin's own destruction doesn't cut
            // them off.
            Audio = col.transform.root.GetComponent<AudioSource>();
            Audio.PlayOneShot(soundLibrary.Pickup);

            StartCoroutine( PlayLater() );

            CoinController.IncreaseCoins( 1 );
            CoinPickup.Play();
            // The one-second delay lets the particles and the 0.3 s delayed clip start before the
            // coin is removed.
            Destroy( this.gameObject, 1.0f );
        }
    }

    IEnumerator PlayLater()
    {
        yield return new WaitForSeconds(0.3f);
        
        Audio.PlayOneShot( soundLibrary.EbolaList[ Random.Range(0, soundLibrary.EbolaList.Count ) ] );
    }
}
