using System.Buffers.Binary;

namespace ELROLIA.Common.Dsg.Generated._main
{
}
