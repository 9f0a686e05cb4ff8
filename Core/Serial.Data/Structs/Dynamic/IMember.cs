using System.IO;

namespace Serial.Data.Structs.Dynamic
{
    /// <summary>
    /// base interface for dynamic structs
    /// </summary>
    public interface IMember
    {
        /// <summary>
        /// the name of the member
        /// </summary>
        string Name { get; }

        /// <summary>
        /// indents is the number of leading spaces before the line.
        /// </summary>
        void Print(TextWriter w, int indents);
        void Print(TextWriter w);
    }
}
