/*
 * Contract for an asynchronous test run that yields an AppTestingResult.
 */
using System.Threading.Tasks;

namespace GarviZa.Modules.Tests
{
    public interface IAppTester
    {
        Task<AppTestingResult> Run();
    }
}
