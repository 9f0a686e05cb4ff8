/*
 * Result records for the dialogs: a general button result, a file dialog result whose path
 * accessors only work after a confirmed choice, and a filter entry that formats itself for a file
 * dialog's filter string.
 */
using System;

namespace Gemini.Framework.Dialogs
{
    public record DialogResult(DialogButtonBase Button)
    {
        /// <summary>
        /// Only a DefaultButton carries a DefaultButtonType; any other button kind reports None.
        /// </summary>
        public DefaultButtonType DefaultButtonResult => this.Button is DefaultButton defaultButton ? defaultButton.DefaultButtonType : DefaultButtonType.None;
    }

    public record FileDialogResult
    {
        private readonly string? _fullPath;
        /// <summary>
        /// Every path accessor below throws InvalidOperationException when this is false, so
        /// callers must check it first.
        /// </summary>
        public bool YesWasClicked { get; }

        public string Directory
        {
            get
            {
                if (!this.YesWasClicked) throw new InvalidOperationException();
                // For "C:\data\a.txt" this gives "C:\data". A root path such as "C:\" has no
                // parent, so GetDirectoryName returns null and UnexpectedNullException is thrown.
                var _ = System.IO.Path.GetDirectoryName(this.FullPath) ??
                        throw new Util.Exceptions.UnexpectedNullException();
                return _ ?? throw new InvalidOperationException();
            }
        }

        public string FileNameWithoutExtension => !this.YesWasClicked
            ? throw new InvalidOperationException()
            : System.IO.Path.GetFileNameWithoutExtension(this.FullPath) ?? throw new InvalidOperationException();

        public string FileName =>
            !this.YesWasClicked ? throw new InvalidOperationException() : System.IO.Path.GetFileName(this.FullPath) ??
                                                                          throw new InvalidOperationException();

        public string FullPath =>
            !this.YesWasClicked ? throw new InvalidOperationException() : this._fullPath ??
                                                                          throw new InvalidOperationException();

        public FileDialogResult(bool yesWasClicked, string fullPath)
        {
            YesWasClicked = yesWasClicked;
            // A path string is required even when the dialog was cancelled, although it is then
            // unreachable through the accessors.
            _fullPath = fullPath ?? throw new ArgumentNullException(nameof(fullPath));
        }
    }

    public record FileDialogFilter(string Description, string ExtensionWithoutDot)
    {
        public override string ToString()
        {
            // ("Text", "txt") becomes "Text|*.txt", a description and pattern pair that can be
            // joined with other pairs by "|".
            return $"{Description}|*.{ExtensionWithoutDot}";
        }
    }
}
