/*
 * Conductor for a logic editor's pages, built on Caliburn's Collection.OneActive so at most one
 * page is active at a time. It exposes the conducted items as Pages and the active one as
 * CurrentPage. It raises CurrentPageChanging each time the base class is about to switch the
 * active item, before the switch happens. Closing a page goes through Caliburn's
 * deactivate-with-close path, while deactivating the conductor itself leaves its pages open.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Microsoft.Extensions.Logging;
using NullGuard;
using ELROLIA.Common;
using System.Diagnostics.CodeAnalysis;

namespace GarviZa.Modules.LogicEditor.ViewModels
{
    public class LogicPageConductorViewModel : Conductor<LogicPageViewModel>.Collection.OneActive
    {

        /// <summary>
        /// Logger resolved for this class's own type through reflection on the current method.
        /// </summary>
        private static readonly Microsoft.Extensions.Logging.ILogger Log
            = ELROLIA.Common.Framework.Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);

        #region Properties

        public IObservableCollection<LogicPageViewModel> Pages =>
            Items ?? throw new InvalidOperationException($"[NullGuard] Return value of property '{nameof(IObservableCollection<LogicPageViewModel>)} {nameof(Pages)}()' is null.");

        public LogicPageViewModel CurrentPage => ActiveItem;

        #endregion

        #region Events

        /// <summary>
        /// Represents event that is raised before current logic page changes.
        /// </summary>
        public event EventHandler? CurrentPageChanging;

        #endregion

        #region Methods

        /// <summary>
        /// Through the OneActive conductor, activating a page that is not yet in Pages also adds it
        /// there.
        /// </summary>
        public Task ActivatePageAsync(LogicPageViewModel page)
        {
            return ActivateItemAsync(page) ?? throw new InvalidOperationException($"[NullGuard] Return value of method '{nameof(Task)} {nameof(ActivatePageAsync)}({nameof(LogicPageViewModel)})' is null.");
        }

        
        /// <summary>
        /// Passes false to the base whatever close says, so deactivating the conductor never closes
        /// it or its pages.
        /// </summary>
        protected override Task OnDeactivateAsync(bool close, CancellationToken cancellationToken)
        {
            Log.LogDebug("Deactivating");
            return base.OnDeactivateAsync(false, cancellationToken);
        }

        public async Task ClosePageAsync([DisallowNull]LogicPageViewModel page)
        {
            if (page == null)
            {
                throw new ArgumentNullException(nameof(page),"[NullGuard] page is null.");
            }

            // Caliburn closes the page, removes it from Pages and, if it was active, makes another
            // page the active one.
            await DeactivateItemAsync(page, true);
        }

        /// <summary>
        /// Raised before the base call, so CurrentPageChanging handlers still see the outgoing page
        /// as CurrentPage.
        /// </summary>
        protected override Task ChangeActiveItemAsync(LogicPageViewModel newItem, bool closePrevious, CancellationToken cancellationToken)
        {
            RaiseCurrentPageChanging();
            return base.ChangeActiveItemAsync(newItem, closePrevious, cancellationToken);
        }

        /// <summary>
        /// Raises event indicating that current logic page is changing.
        /// </summary>
        protected virtual void RaiseCurrentPageChanging()
        {
            CurrentPageChanging?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
