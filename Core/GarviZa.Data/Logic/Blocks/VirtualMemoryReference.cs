/*
 * Declares a logic block type that adds no members of its own.
 */
namespace GarviZa.Data.Logic.Blocks;

public class VirtualMemoryReference : LogicBlockWithoutDisplayName
{}
