/*
 * Registers a logic block that adds nothing to its base class.
 */
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("ba0907d4-39d8-4438-8e5e-bb3042565e32")]
    public class CheckAlign : LogicBlock
    {
        public CheckAlign()
        {
        }
    }
}
