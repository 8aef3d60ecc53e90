using UnityEngine.EventSystems;

/// <summary>
/// Tells whether the pointer is over a UI element, so presses on buttons don't count as taps.
/// </summary>
public class UIFunctions {

    public static bool IsPointerOverUIObject() {
        return EventSystem.current.IsPointerOverGameObject();
    }
}
