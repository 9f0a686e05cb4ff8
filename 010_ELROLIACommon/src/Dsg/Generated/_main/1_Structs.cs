using System.Buffers.Binary;
using ELROLIA.Common.Dsg.DsgRuntime;

namespace ELROLIA.Common.Dsg.Generated._main
{
}
