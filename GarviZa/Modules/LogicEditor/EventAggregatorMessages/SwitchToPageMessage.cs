/*
 * Immutable message naming the logic page to switch to. The constructor throws
 * ArgumentNullException for a null page, so Page always returns the page it was given and never
 * throws.
 */
using System;
using GarviZa.Modules.LogicEditor.ViewModels;

namespace GarviZa.Modules.LogicEditor.EventAggregatorMessages
{
    public class SwitchToPageMessage
    {
        private readonly LogicPageViewModel _page;

        public LogicPageViewModel Page => _page ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.LogicEditor.ViewModels.LogicPageViewModel GarviZa.Modules.LogicEditor.EventAggregatorMessages.SwitchToPageMessage::Page()' is null.");

        public SwitchToPageMessage(LogicPageViewModel page)
        {
            if (page == null) throw new ArgumentNullException(nameof(page), "[NullGuard] page is null.");

            _page = page;
        }
    }
}
