/*
 * Adds view-locator rules so that view-model names ending in Dialog, Document or Tool map to
 * matching view names, for example FooDialog to FooDialogView.
 */
using Caliburn.Micro;

namespace Gemini.Framework.Caliburn
{
    public static class ViewLocatorConventions
    {
        public static void Hook()
        {
            ViewLocator.NameTransformer.AddRule(
                "Dialog$",
                "DialogView"
            );

            ViewLocator.NameTransformer.AddRule(
                "Document$",
                "DocumentView"
            );

            ViewLocator.NameTransformer.AddRule(
                "Tool$",
                "ToolView"
            );
        }
    }
}
