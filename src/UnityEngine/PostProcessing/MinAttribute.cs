namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Specifies a minimum (inclusive) value for a settings field. 
    /// </summary>
    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// The property's minimum value.
        /// </summary>
        public readonly float min;

        /// <summary>
        /// [Used internally]
        /// </summary>
        /// <param name="min">The allowed minimum value for the field</param>
        public MinAttribute(float min)
        {
            // Inclusive lower bound for the decorated field.
            this.min = min;
        }
    }
}
