/*
 * Debug command that loads each .simple file directly inside a chosen folder, validates it,
 * compiles the valid ones and sorts the files into "success" and "failed" subfolders. Run drives
 * the loop under a cancellable progress dialog. Each file is read through ProjectFile, and if that
 * throws it is reread with the converter's old-format loader; either result is then converted to a
 * Project. Projects that pass IProjectValidator go to CompileProject, which runs an embedded
 * compilation of the generated ssplog under a timeout that grows with node count. A file is moved
 * only when validation, compilation and the move itself raise no exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Data;
using GarviZa.Data.Serialization;
using GarviZa.Data.Validation;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.SettingsEditor;
using Util;
using Util.c1;
using Util.Logging;
using Util.Shared;
using Logging = Util.Logging.Logging;

namespace GarviZa.Modules.Debugging.Commands
{
    public class CompileProjectsCommand : CommandDefinition
    {
        public override string Name => "Debug.CompileProjects";

        public class Handler : GlobalCommandHandler<CompileProjectsCommand>
        {
            private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            private readonly IDialogManager _dialogManager;
            private readonly IProjectConverter _projectConverter;
            private readonly IProjectManager _projectManager;
            private readonly IProjectValidator _validator;

            public Handler(IDialogManager dialogManager, IProjectConverter projectConverter,
                IProjectManager projectManager, IProjectValidator validator)
            {
                _dialogManager = dialogManager;
                _projectConverter = projectConverter;
                _projectManager = projectManager;
                _validator = validator;
            }

            public override async Task Run(Command command)
            {
                // The folder dialog opens at the default project folder from settings; cancelling
                // it ends the command before any folder is created.
                FolderDialogResult result = await _dialogManager.ShowFolderBrowserDialog(Caliburn.Micro.IoC.Get<ISettingsManager>().Settings.General.DefaultProjectFolder);
                if (!result.YesWasClicked)
                    return;
                
                // CreateDirectory does nothing when the folder already exists, so the command can
                // be rerun on the same folder.
                Directory.CreateDirectory(Path.Combine(result.Path, "failed"));
                Directory.CreateDirectory(Path.Combine(result.Path, "success"));

                // GetFiles is not recursive, so files already moved into "success" or "failed" are
                // not picked up again; the suffix match is case-sensitive.
                var files = Directory.GetFiles(result.Path).Where(s => s.EndsWith(".simple")).ToList();
                
                // The progress dialog is disposed whenever Run leaves, including through break or
                // return.
                using var controller = _dialogManager.StartProgressDialogAsync();
                
                int currentFile = 0;
                int totalFiles = files.Count;
                
                foreach (string file in files)
                {
                    // Cancellation is checked only between files; a compilation already running
                    // gets no cancel request from the dialog.
                    if (controller.UserCancelRequested)
                        break;

                    // currentFile is incremented before use, so counting starts at 1 and progress
                    // reaches 1.0 on the last file, e.g. the third of ten files shows "3 of 10"
                    // and 0.3. An empty folder never enters the loop, so there is no division by
                    // zero.
                    controller.Message = $"Loading and compiling {Path.GetFileNameWithoutExtension(file)} \n{++currentFile} of {totalFiles}";
                    controller.CurrentProgress = (double)currentFile / totalFiles;

                    bool failed = false;
                    Project project = null;
                    
                    try
                    {
                        var diskProject = new ProjectFile(file);
                        diskProject.Load();

                        // A file with no loaded project is skipped and stays in the chosen folder.
                        if (diskProject.DiskProject == null)
                            continue;
                        
                        project = _projectConverter.Convert(diskProject.DiskProject).Project;
                    }
                    catch
                    {
                        // Any exception from the new-format load or its conversion sends the file
                        // to the old-format loader below.
                        failed = true;
                    }

                    if (failed)
                    {
                        // Exceptions in this fallback are not caught here and end Run.
                        using var stream = File.OpenRead(file);
                        var protobufProject = _projectConverter.LoadFromOldFormat(stream);
                        stream.Close();
                        await stream.DisposeAsync();

                        project = _projectConverter.Convert(protobufProject).Project;
                    }
                    
                    // A null project ends the whole run, leaving the remaining files unprocessed
                    // and unmoved.
                    if (project == null)
                        return;
                    
                    // Validate the project
                    try
                    {
                        // A project that fails validation is moved to "failed" without being
                        // compiled.
                        if (_validator.Validate(project).Success)
                        {
                            // If compilation throws, including cancellation when the timeout
                            // expires, the catch below swallows it and the file stays where it
                            // was.
                            await CompileProject(project);
                            
                            string newFile = Path.Combine(Path.GetDirectoryName(file), "success", Path.GetFileName(file));
                            // File.Move throws when the target already exists; that exception is
                            // swallowed too, leaving the file in place.
                            File.Move(file, newFile);
                        }
                        else
                        {
                            string newFile = Path.Combine(Path.GetDirectoryName(file), "failed", Path.GetFileName(file));
                            File.Move(file, newFile);
                        }
                    }
                    catch
                    {
                        // Do nothing
                    }
                }
            }

           
            
            /// <summary>
            /// The timeout is 20 seconds plus 5 per node, e.g. 4 nodes give 40 seconds. The linked
            /// source cancels when either the timeout or the caller's token fires; Run passes no
            /// token, so only the timeout applies.
            /// </summary>
            private async Task CompileProject(Data.Project project, CancellationToken ct = default)
            {
                using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(20 + project.Nodes.Count * 5));
                using var combined = CancellationTokenSource.CreateLinkedTokenSource(cts.Token, ct);

                var compilation = new EmbeddedCompilationV06();
                var ssplog = project.GenerateOldSsplog();
                await compilation.RunAsync(ssplog, null, progress: null, combined.Token);
            }
        }
    }
}
