/*
 * Pairs a copied LogicGroup with the connections that failed while copying. Both arguments are
 * required and the list is kept as the same reference.
 */
using GarviZa.Data.Logic;

namespace GarviZa.Data.Serialization.Logic;

public class StampResult
{
    public LogicGroup Group { get; }     // logika, která se kopíruje
    public List<FailedConnection> Failed { get; }           // chybové záznamy

    public StampResult(LogicGroup group, List<FailedConnection> failed)
    {
        Group = group ?? throw new ArgumentNullException(nameof(group));
        Failed = failed ?? throw new ArgumentNullException(nameof(failed));
    }
}
