using System;

namespace Gemini.Framework.Dialogs
{
    /// <summary>
    /// One entry for a file picker's filter list.
    /// </summary>
    public class FileDialogFilter
    {
        private readonly string _description;
        private readonly string _extensionWithoutDot;

        /// <summary>
        /// Gets a description of what files this filter.
        /// </summary>
        public string Description => _description;

        /// <summary>
        /// Gets an extension, without the dot(.) separator, to filter the displayed file names.
        /// </summary>
        public string ExtensionWithoutDot => _extensionWithoutDot;

        public FileDialogFilter(string description, string extensionWithoutDot)
        {
            if (description == null)
                throw new ArgumentNullException("description");
            if (extensionWithoutDot == null)
                throw new ArgumentNullException("extensionWithoutDot");

            _description = description;
            _extensionWithoutDot = extensionWithoutDot;
        }

        public override string ToString()
        {
            // Gives "description|*.ext", for example ("Images", "png") becomes "Images|*.png". A
            // description containing "|" would break the joined filter list.
            return Description + "|*." + ExtensionWithoutDot;
        }
    }
}
