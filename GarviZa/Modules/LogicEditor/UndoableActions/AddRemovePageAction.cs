/*
 * Undoable edit of a logic container's page list that removes one page and inserts another in one
 * step, so the same action can add, remove or replace a page. Either page may be null. Execute
 * removes the old page and then inserts the new one. Undo reverses that order. The new page's
 * index is applied after the old page is gone, so it counts positions in the list without the old
 * page.
 */
using System;
using Gemini.Modules.UndoRedo;
using NullGuard;
using GarviZa.Data;
using DisallowNull = System.Diagnostics.CodeAnalysis.DisallowNullAttribute;

namespace GarviZa.Modules.LogicEditor.UndoableActions
{
    /// <summary>
    /// Adds or/and removes pages.
    /// </summary>
    public class AddRemovePageAction : IUndoableAction
    {
        private readonly LogicContainer _container;
        private readonly LogicPage _oldPage;      // can be null
        private readonly int _oldPageIndex;
        private readonly LogicPage _newPage;      // can be null
        private readonly int _newPageIndex;

        public AddRemovePageAction([DisallowNull] LogicContainer container, [AllowNull] LogicPage oldPage, int oldPageIndex, [AllowNull] LogicPage newPage, int newPageIndex)
        {
            if (container == null)
                throw new ArgumentNullException(nameof(container), "[NullGuard] container is null.");

            _container = container;
            _oldPage = oldPage;
            _oldPageIndex = oldPageIndex;
            _newPage = newPage;
            _newPageIndex = newPageIndex;
        }

        public void Execute()
        {
            if (_oldPage != null)
                _container.PagesList.Remove(_oldPage);

            if (_newPage != null)
                _container.PagesList.Insert(_newPageIndex, _newPage);
        }

        public void Undo()
        {
            // Undo removes the new page first, so the old page's index refers to the list as it was
            // before Execute.
            if (_newPage != null)
                _container.Pages.Remove(_newPage);

            if (_oldPage != null)
                _container.PagesList.Insert(_oldPageIndex, _oldPage);
        }

        /// <summary>
        /// False when both pages are null, in which case Execute and Undo change nothing.
        /// </summary>
        public bool AnyChanges => _oldPage != null || _newPage != null;
    }
}
