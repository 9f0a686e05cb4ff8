/*
 * Shown inside a project overview document while the project is password protected. It removes
 * itself by setting the parent's PasswordBox to null, either after a successful password check in
 * Unlock or when the project raises CanEditChanged and is no longer protected.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using JetBrains.Annotations;
using NullGuard;

namespace GarviZa.Modules.ProjectManager.Documents.Boxes
{
    /// <summary>
    /// A document info box to unlock a project.
    /// </summary>
    public class PasswordProtectedBoxViewModel : PropertyChangedBase
    {
        [NotNull]
        private readonly ProjectOverviewDocumentViewModel _parent;

        public PasswordProtectedBoxViewModel([NotNull] ProjectOverviewDocumentViewModel parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException(nameof(parent));
            }

            _parent = parent;
            // The parent must already expose its ProjectViewModel here, which is why the document
            // assigns its project before creating this box.
            _parent.ProjectViewModel.CanEditChanged += ProjectViewModelOnCanEditChanged;
        }

        private void ProjectViewModelOnCanEditChanged(object sender, EventArgs e)
        {
            if (_parent.ProjectViewModel.PasswordProtected)
            {
                return;
            }

            _parent.PasswordBox = null;
        }

        public async Task Unlock()
        {
            // A failed or cancelled check returns early and leaves the box in place.
            if (!await _parent.ProjectViewModel.CheckPasswordToEdit())
            {
                return;
            }

            _parent.PasswordBox = null;
        }
    }
}
