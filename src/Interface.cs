using UnityEngine;

/// <summary>
/// A menu page: its own Canvas, shown and hidden by the InterfaceManager above it.
/// </summary>
public class Interface : MonoBehaviour {

    public void Show(bool show)
    {
        GetComponent<Canvas>().enabled = show;
    }
}
