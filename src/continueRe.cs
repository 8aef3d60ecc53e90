using UnityEngine;

public class continueRe : MonoBehaviour {
    
    public continueRe()
    {
    }
}
