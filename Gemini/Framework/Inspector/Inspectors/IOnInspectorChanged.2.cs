namespace Gemini.Framework.Inspector.Inspectors
{
    /// <summary>
    /// Callback for objects that need notice when the inspector changes.
    /// </summary>
    public interface IOnInspectorChanged
    {
        /// <summary>
        /// Called when the inspector has changed.
        /// </summary>
        void OnInspectorChanged();
    }
}
