/*
 * A dialog whose asynchronous display yields a typed result value.
 */
using System.Threading.Tasks;

namespace Gemini.Framework.Dialogs
{
    public interface IResultDialog<TResult> : IDialog
    {
        Task<TResult> ShowResultDialogAsync();
    }
}
