/*
 * On Awake, with an 80% chance (always when BypassChance is set), places one coin at one of six
 * offsets around this object. Only offsets whose flag is set can be chosen, and the coin is turned
 * 180° when this object is rotated about y.
 */
using UnityEngine;
using System.Collections.Generic;

public class coinLocationScript : MonoBehaviour
{
    [Header("CoinSpawnControl")]
    public bool topLeft;
    public bool topMid;
    public bool topRight;
    public bool botLeft;
    public bool botMid;
    public bool botRight;

    GameObject CoinPrefab;
    GameObject CoinPrefabInst;

    /// <summary>
    /// "Left" offsets lie on +x and "right" on -x, relative to this object's position.
    /// </summary>
    Vector3 topLeftVec = new Vector3( 1.0f,  2.5f, 0.0f);
    Vector3 topMidVec  = new Vector3( 0.0f,  2.5f, 0.0f);
    Vector3 topRightVec= new Vector3(-1.0f,  2.5f, 0.0f);
    Vector3 botLeftVec = new Vector3( 1.0f,  1.5f, 0.0f);    
    Vector3 botMidVec  = new Vector3( 0.0f,  1.5f, 0.0f);    
    Vector3 botRightVec= new Vector3(-1.0f,  1.5f, 0.0f);

    List<bool> SpawnControlList = new List<bool>{};
    List<Vector3> SpawnControlPosList = new List<Vector3>{};

    /// <summary>
    /// Compared against a float draw in [0, 100], so values up to 80 spawn a coin.
    /// </summary>
    private float spawnChanceinPercent = 80.0f;

    public bool BypassChance;
    // Use this for initialization
    void Awake ()
    {
        CoinPrefab      = CoinController.CoinPrefabStatic;

        if( Random.Range( 0.0f, 100.0f ) <= spawnChanceinPercent || BypassChance )
        {
            SpawnCoininLocation();
            // This is the quaternion's y component, not degrees: it rounds to nonzero once the yaw
            // reaches about 60°, and a 180° turn gives 1.
            if( System.Math.Round( transform.rotation.y ) != 0 )                            //Have to rotate for cave obstacle
            {
                print("ROTATED.");
                CoinPrefabInst.transform.Rotate( Vector3.up, 180.0f );
            }
        }
    }

    void SpawnCoininLocation()
    {
        // The integer overload excludes its maximum, so this draws 0 to 5, one value per slot.
        int randomInt = Random.Range( 0, 5+1 );              //Range is an exclusive thing -.-
        if( randomInt == 0 && topLeft )
            CoinPrefabInst = Instantiate( CoinPrefab, transform.position + topLeftVec , CoinPrefab.transform.rotation);        
        else if( randomInt == 1 && topMid )
            CoinPrefabInst = Instantiate( CoinPrefab, transform.position + topMidVec, CoinPrefab.transform.rotation);        
        else if( randomInt == 2 && topRight )
            CoinPrefabInst = Instantiate( CoinPrefab, transform.position + topRightVec, CoinPrefab.transform.rotation);       
        else if( randomInt == 3 && botLeft )
            CoinPrefabInst = Instantiate( CoinPrefab, transform.position + botLeftVec, CoinPrefab.transform.rotation);        
        else if( randomInt == 4 && botMid )
            CoinPrefabInst = Instantiate( CoinPrefab, transform.position + botMidVec, CoinPrefab.transform.rotation);        
        else if( randomInt == 5 && botRight )
            CoinPrefabInst = Instantiate( CoinPrefab, transform.position + botRightVec, CoinPrefab.transform.rotation);
        else
        {
            // Draws again until it hits an enabled slot, so at least one flag must be set; with a
            // single enabled slot, about six draws are needed on average.
            SpawnCoininLocation();
        }
    }
}
