/*
 * Contract for objects that alter an IEditor through one Modify call.
 */
namespace Util.Inspection
{
    public interface IEditorModifier
    {
        void Modify(IEditor editor);
    }
}
