/*
 * Class implementing IOnlineModeHelper that declares no members of its own.
 */
namespace GarviZa.Modules.Communication;

public class OnlineModeHelper : IOnlineModeHelper
{
}
