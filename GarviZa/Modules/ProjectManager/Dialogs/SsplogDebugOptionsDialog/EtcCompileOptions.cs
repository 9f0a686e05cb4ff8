/*
 * Holds extra compile settings for the debug options dialog; UsePythonCompiler reads and writes a
 * static field, so all instances share it.
 */
namespace GarviZa.Modules.ProjectManager.Dialogs.SsplogDebugOptionsDialog
{
    public class EtcCompileOptions
    {
        private static bool _usePythonCompiler;

        public string? ExtraArgs { get; set; }
        public bool KeepCompileData { get; set; }

        public bool UsePythonCompiler
        {
            get => _usePythonCompiler;
            set => _usePythonCompiler = value;
        }
    }
}
