using System.Collections;
using UnityEngine;

/// <summary>
/// The in-game pages: Main, Empty, Retry, Skip, endcard and noads.
/// </summary>
public class InterfaceManager_Ingame : InterfaceManager {

    public IEnumerator ShowMenuWithDelayByName(string name, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        ShowMenubyName(name);
    }
}
