/*
 * Immutable outcome of a file dialog: whether it was confirmed and the path it held. The name
 * accessors return null when it was not confirmed, while FullPath and Directory read the stored
 * path either way.
 */
using System.IO;

namespace Gemini.Framework.Dialogs
{
    public class FileDialogResult
    {
        public bool YesWasClicked { get; }

        public string Directory
        {
            get { return Path.GetDirectoryName(FullPath); }
        }

        public string FileNameWithoutExtension
        {
            get
            {
                if (!YesWasClicked)
                    return null;
                return Path.GetFileNameWithoutExtension(FullPath);
            }
        }

        public string FileName
        {
            get
            {
                if (!YesWasClicked)
                    return null;
                return Path.GetFileName(FullPath);
            }
        }

        public string FullPath { get; }

        public FileDialogResult(bool yesWasClicked, string fullPath)
        {
            YesWasClicked = yesWasClicked;
            FullPath = fullPath;
        }
    }
}
