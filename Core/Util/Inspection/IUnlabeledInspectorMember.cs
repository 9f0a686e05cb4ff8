namespace Util.Inspection
{
    /// <summary>
    /// Marks an inspector member that is shown without a property label.
    /// </summary>
    public interface IUnlabeledInspectorMember
    {
    }
}
