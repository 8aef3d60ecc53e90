using UnityEngine;

/// <summary>
/// Shows one of its pages by name. Pages stay active and only their Canvas is switched, so the
/// tagged objects on hidden pages can still be found.
/// </summary>
public class InterfaceManager : MonoBehaviour {

    public void ShowMenubyName(string name)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Interface page = transform.GetChild(i).GetComponent<Interface>();
            if (page != null)
                page.Show(page.name == name);
        }
    }
}
