/*
 * Supplies the inspector member entries that an object exposes for inspection.
 */
using System.Collections.Generic;
using Util.Inspection;

namespace Gemini.Framework.Inspector;

public interface IInspectable
{
    IEnumerable<IInspectorMember> GetInspectorMembers();
}
