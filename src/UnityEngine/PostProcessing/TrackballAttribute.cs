namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Attribute used to specify a method to use to draw a trackball in the UI.
    /// </summary>
    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the UI drawer method.
        /// </summary>
        public readonly string method;

        /// <summary>
        /// Attribute used to specify a method to use to draw a trackball in the
        /// UI.
        /// </summary>
        ///<param name="method">The name of the UI method.</param>
        public TrackballAttribute(string method)
        {
            // Name of the UI method that draws the trackball.
            this.method = method;
        }
    }
}
