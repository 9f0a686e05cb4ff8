/*
 * Keeps the list of recently opened projects shown while no project is loaded, and mirrors it into
 * the persisted app state. At construction it loads entries from the app state and subscribes to
 * project manager events. Opening or saving a project adds or refreshes its entry. Every change of
 * the current project swaps the main window between this view and the shell. When the current
 * project becomes null, CleanSortAndUpdate removes duplicate paths, keeps the 100 newest entries,
 * drops entries whose files are missing or unreadable, and writes the list back. Edits to entries
 * reach the app state only when UpdateAppState runs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Gemini;
using Gemini.Framework.Async;
using Gemini.Framework.Commands;
using GarviZa.Modules.AppState;
using GarviZa.Modules.ProjectManager.Commands;
using GarviZa.Modules.ProjectManager.Documents;
using ELROLIA.Common.Framework;
using Caliburn.Micro;
using Microsoft.Extensions.Logging;
using ProjectFileInfo_DTO = Protos.GarviZa.ProjectFileInfo;

namespace GarviZa.Modules.ProjectManager.NoProjectOpen;

public class NoProjectOpenViewModel : PropertyChangedBase, IStartupTask
{
   private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType!);
   private readonly IProjectManager _projectManager;
   private readonly IMainWindow _mainWindow;
   private readonly Gemini.Modules.Shell.IShell _shell;
   private readonly IAppState _appState;
   private readonly ICommand _openProjectCommand;
   private readonly ICommand _newProjectCommand;
   private readonly IObservableCollection<RecentProjectViewModel> _recentProjects = new BindableCollection<RecentProjectViewModel>();
   private readonly IObservableCollection<RecentProjectViewModel> _pinnedProjects = new BindableCollection<RecentProjectViewModel>();

   public ICommand OpenProjectCommand => _openProjectCommand;
   public ICommand NewProjectCommand => _newProjectCommand;
   public IObservableCollection<RecentProjectViewModel> RecentProjects => _recentProjects;
   public IObservableCollection<RecentProjectViewModel> PinnedProjects => _pinnedProjects;
   
   /// <summary>
   /// Views learn that this value changed only through the notification raised at the end of
   /// Update.
   /// </summary>
   public bool NoRecent => !RecentProjects.Any();

   public NoProjectOpenViewModel(IProjectManager projectManager,
                                 IMainWindow mainWindow,
                                 Gemini.Modules.Shell.IShell shell,
                                 ICommandService commandService,
                                 IAppState appState)
   {
      _projectManager = projectManager ?? throw new ArgumentNullException(nameof(projectManager));
      _mainWindow = mainWindow ?? throw new ArgumentNullException(nameof(mainWindow));
      _shell = shell ?? throw new ArgumentNullException(nameof(shell));
      _appState = appState ?? throw new ArgumentNullException(nameof(appState));
      _openProjectCommand = commandService.GetTargetableCommand(typeof(LoadProjectCommand));
      _newProjectCommand = commandService.GetTargetableCommand(typeof(NewProjectCommand));
      _projectManager.CurrentProjectChanged += OnCurrentProjectChanged;
      _projectManager.CurrentProjectChanging += ProjectManagerOnCurrentProjectChanging;
      _projectManager.ProjectSaved += OnProjectSaved;
      _projectManager.ProjectOpened += OnProjectOpened;
      LoadAppState();
   }

   private void LoadAppState()
   {
      var state = _appState.State;
      // Creates the recent-projects container if the persisted state has none, so the loop below
      // and later writes can rely on it being non-null.
      state.RecentProjects ??= new Protos.GarviZa.RecentProjects_DTO();
      
      foreach (var recentProject in _appState.State.RecentProjects.RecentProjects)
      {
         // Stored entries are added in their saved order, without deduplication or file checks;
         // those happen in CleanSortAndUpdate.
         RecentProjects.Add(new RecentProjectViewModel(this, recentProject));
      }
   }

   private void OnProjectOpened(object? sender, EventArgs e)
   {
      var project = _projectManager.ProjectViewModel;
      if (project is null) return;

      AddToRecent(project);
   }

   private void OnProjectSaved(object? sender, EventArgs e)
   {
      var project = _projectManager.ProjectViewModel;
      if (project is null) return;

      AddToRecent(project);
   }

   public async Task OnStartup(string[] args, IProgress<string> progress)
   {
      if (_projectManager.ProjectViewModel is null)
      {
         // If startup left no project loaded, this view fills the main window's alternate content
         // and the shell stays hidden.
         _mainWindow.Other = this;
      }
      _shell.IsVisible = _projectManager.ProjectViewModel is not null;
   }

   private void AddToRecent(ProjectViewModel project)
   {
      // A project that has never been saved has no path, so it is not recorded.
      if (project.FilePath is null) return;

      // Entries are matched by exact, case-sensitive string equality of the path.
      var recent = RecentProjects.FirstOrDefault(p => p.Path == project.FilePath);
      if (recent is null)
      {
         // A new entry goes to the end of the list; ordering and trimming wait for
         // CleanSortAndUpdate.
         recent = new RecentProjectViewModel(this, new Protos.GarviZa.RecentProject_DTO())
         {
            Path = project.FilePath ?? "",
            LastOpen = DateTime.Now, 
         };
         RecentProjects.Add(recent);
      }
      recent.LastOpen = DateTime.Now;
      // Becomes null when the project has no project file to read.
      recent.FileInfo = project.ProjectFile?.ReadInfo();
   }

   private void OnCurrentProjectChanged(object? sender, EventArgs e)
   {
      // A loaded project shows the shell; no project shows this view instead.
      _mainWindow.Other = _projectManager.ProjectViewModel is null ? this : null;
      _shell.IsVisible = _projectManager.ProjectViewModel is not null;
      if (_projectManager.ProjectViewModel is not null) return;

      CleanSortAndUpdate();
   }

   private void ProjectManagerOnCurrentProjectChanging(object? sender, EventArgs e)
   {
      var project = _projectManager.ProjectViewModel;
      // Before the switch, stamps the outgoing project's entry so it sorts as most recent; no
      // entry is created if none matches.
      if (project?.FilePath is not null)
      {
         var recent = RecentProjects.FirstOrDefault(p => p.Path == project.FilePath);
         if (recent is null) return;

         recent.LastOpen = DateTime.Now;
      }
   }

   public void CleanSortAndUpdate()
   {
      // Duplicates go first so the 100-entry cap counts distinct paths, and UpdateAppState runs
      // last so it persists the cleaned list.
      CleanDuplicates();
      Sort();
      Update();
      UpdateAppState();
   }

   private void CleanDuplicates()
   {
      // Iterates a snapshot because the loop removes items from the live list.
      foreach (var recent in RecentProjects.ToList())
      {
         // Skips entries already removed as duplicates, so the first occurrence of each path
         // survives. Example: with A1, B, A2 where A1 and A2 share a path, A1 removes A2, and A2
         // is then skipped.
         if (!RecentProjects.Contains(recent)) continue;
         
         RecentProjects.RemoveRange(RecentProjects.Where(p => p != recent && p.Path == recent.Path).ToList());
      }
   }

   private void Sort()
   {
      // Ascending order reversed gives newest first. Entries with no LastOpen sort lowest and end
      // up last. Pinned entries get no special place, so they can be cut by the 100 limit.
      var projects = RecentProjects.OrderBy(p => p.LastOpen).Reverse().Take(100).ToList(); 
      RecentProjects.Clear();
      RecentProjects.AddRange(projects);
   }

   public void Update()
   {
      foreach (var recent in RecentProjects.ToList())
      {
         if (!System.IO.File.Exists(recent.Path))
         {
            // Entries whose file no longer exists are removed.
            RecentProjects.Remove(recent);
            continue;
         }

         try
         {
            var file = new Data.Serialization.ProjectFile(recent.Path);
            
            var fileInfo = file.ReadInfo();
            if (fileInfo is null)
            {
               // A null result means the file could not be read as a project, so its entry is
               // removed.
               RecentProjects.Remove(recent);
               continue;
            }

            recent.FileInfo = fileInfo;
         }
         catch (System.IO.IOException ex)
         {
            // IO and invalid-data errors are only logged, and the entry keeps its previous
            // FileInfo. Other exceptions propagate to the caller.
            Log.LogError(ex, "");
         }
         catch (System.IO.InvalidDataException ex)
         {
            Log.LogError(ex, "");
         }
      }

      foreach (var recentProject in RecentProjects)
      {
         // Refresh raises change notifications for all of the entry's properties, so the derived
         // texts are re-read.
         recentProject.Refresh();
      }
      
      NotifyOfPropertyChange(nameof(NoRecent));
   }

    public void UpdateAppState()
    {
       // Replaces the whole stored list, so entries removed here also disappear from the persisted
       // state.
       _appState.State.RecentProjects = new Protos.GarviZa.RecentProjects_DTO();
       foreach (var recent in RecentProjects)
       {
          _appState.State.RecentProjects.RecentProjects.Add(new Protos.GarviZa.RecentProject_DTO
          { 
             Path = recent.Path,
             LastOpenedTicksUtc = recent.LastOpen?.ToUniversalTime().Ticks ?? 0,
             Name = recent.ProjectName,
             Pinned = recent.IsPinned,
          });
       }
    }
}
