namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Attribute used to specify a custom getter and setter for a settings
    /// property.
    /// </summary>
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the property
        /// </summary>
        public readonly string name;
        /// <summary>
        /// The requested dirty state for this property.
        /// </summary>
        public bool dirty;

        /// <summary>
        /// Attribute used to specify a custom getter and setter for a settings
        /// property.
        /// </summary>
        /// <param name="name">The name of the property</param>
        public GetSetAttribute(string name)
        {
            // Name is the property to route get and set calls through.
            this.name = name;
        }
    }
}
