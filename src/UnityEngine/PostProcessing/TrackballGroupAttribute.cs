namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Used to specify that a field is a group of trackballs (ie. it contains
    /// fields with a trackball attribute). This will be rendered as if the
    /// fields were children of this one and rendered in a compact way (aka.
    /// trackball group).
    /// </summary>
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
    }
}
