/*
 * Options for one compile: compiler override, debug output folder, simulation DLL switch.
 */
namespace GarviZa.Data;

public class C3CompilerOptions
{
    public string? SpecificC3Compiler { get; set; }
    public string? DebugOutputPath { get; set; }
    public bool CompileSimulationDll { get; set; }
}
