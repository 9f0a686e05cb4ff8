/*
 * Contract for one asynchronous test with no result beyond its task.
 */
using System.Threading.Tasks;

namespace GarviZa.Modules.Tests
{
    public interface IAppTest
    {
        Task Run();
    }
}
