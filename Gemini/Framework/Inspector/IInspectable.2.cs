/*
 * Supplies the members an inspector should display; the returned sequence must not be null.
 */
using System.Collections.Generic;
using elrolia.Util.Annotations;
using Util.Inspection;

namespace Gemini.Framework.Inspector
{
    public interface IInspectable
    {
        [NotNull]
        IEnumerable<IInspectorMember> GetInspectorMembers();
    }
}
