/*
 * Immutable history entry pairing an open document with an optional logic page, which is null when
 * the document is not a logic editor.
 */
using Gemini.Framework.Documents;
using NullGuard;
using GarviZa.Modules.LogicEditor.ViewModels;
using System.Diagnostics.CodeAnalysis;

namespace GarviZa.Modules.LogicEditor.Navigation;

public class NavData
{
    public IDocument D { get; }
    public LogicPageViewModel? Page { get; }

    public NavData([DisallowNull] IDocument d, LogicPageViewModel? page)
    {
        D = d;
        Page = page;
    }
}
