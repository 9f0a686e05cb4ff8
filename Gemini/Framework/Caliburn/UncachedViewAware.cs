using System;
using System.Windows;
using Caliburn.Micro;

namespace Gemini.Framework.Caliburn
{
    /// <summary>
    /// Each attached view empties the Views cache, so a later lookup never returns an earlier view
    /// instance.
    /// </summary>
    public class UncachedViewAware : ViewAware
    {
        /// <summary>
        /// The OnPropertyChanged form the subclasses call, raising PropertyChanged as NotifyOfPropertyChange does.
        /// </summary>
        protected void OnPropertyChanged(string propertyName) => NotifyOfPropertyChange(propertyName);

        public UncachedViewAware()
        {
            ViewAttached += new
                EventHandler<ViewAttachedEventArgs>(ClearCache);
        }

        private void ClearCache(object sender, ViewAttachedEventArgs e)
        {
            Views.Clear();
        }
    }
}
