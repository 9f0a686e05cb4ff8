/*
 * Holds the items of one toolbox category in a bindable collection that is created once; callers
 * change its contents, never the instance.
 */
using Caliburn.Micro;
using System.Diagnostics.CodeAnalysis;
using NullGuard;

namespace GarviZa.Modules.Toolbox
{
    public class ToolboxItemCategory
    {
        private readonly IObservableCollection<ToolboxItem> _children = new BindableCollection<ToolboxItem>();

        public IObservableCollection<ToolboxItem> Children => _children;
    }
}
