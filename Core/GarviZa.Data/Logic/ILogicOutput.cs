/*
 * Marks logic outputs; IsOutput is a default interface member returning true.
 */
namespace GarviZa.Data.Logic;

public interface ILogicOutput
{
	bool IsOutput => true;
}
