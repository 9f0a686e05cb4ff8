/*
 * Presents one recent-project entry, keeping path, last-open time and pin flag in the wrapped DTO
 * and file details read from the project file separately. Setters also notify the derived display
 * properties that depend on them. Clicking opens the project through the project manager; a failed
 * open makes the parent revalidate the whole list. Removing the entry edits the parent's list and
 * rewrites the app state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Protos.GarviZa;
using Gemini.Framework.Async;
using Caliburn.Micro;
using Microsoft.Extensions.Logging;
using ProjectFileInfo_DTO = Protos.GarviZa.ProjectFileInfo;
using RecentProject_DTO = Protos.GarviZa.RecentProject_DTO;

namespace GarviZa.Modules.ProjectManager.NoProjectOpen;

public class RecentProjectViewModel : PropertyChangedBase
{
   private readonly NoProjectOpenViewModel _parent;
   private readonly RecentProject_DTO _dto;
   private ProjectFileInfo_DTO? _fileInfo;
   private readonly ICommand _onClick;
   private readonly ICommand _removeFromListCommand;

   public NoProjectOpenViewModel Parent => _parent;
   public RecentProject_DTO Dto => _dto;

   public ProjectFileInfo_DTO? FileInfo
   {
      get => _fileInfo;
      set
      {
         if (Equals(_fileInfo, value)) return;
         _fileInfo = value;
         // The node-count and checksum properties derive from FileInfo, so each is notified along
         // with it.
         NotifyOfPropertyChange(nameof(NumNodesText));
         NotifyOfPropertyChange(nameof(NumNodes));
         NotifyOfPropertyChange(nameof(Checksum));
         NotifyOfPropertyChange(nameof(ChecksumText));
         NotifyOfPropertyChange(nameof(FileInfo));
      }
   }

   public string Path
   {
      get => Dto.Path;
      set
      {
         if (string.Equals(Path, value, StringComparison.Ordinal)) return;
         Dto.Path = value;
         // ProjectName is the file name without extension, so a path ending in Demo.ext shows
         // Demo.
         NotifyOfPropertyChange(nameof(ProjectName));
         NotifyOfPropertyChange(nameof(Path));
      }
   }

   public string ProjectName => System.IO.Path.GetFileNameWithoutExtension(Path);
   /// <summary>
   /// A missing or zero count shows nothing, and one uses the singular resource. For example, 5
   /// gives "5 " followed by the plural resource text.
   /// </summary>
   public string? NumNodesText => FileInfo?.NumNodes switch
   {
      null => null,
      0 => null,
      1 => Properties.Resources.SingleNodeText ?? "",
      _ => $"{FileInfo?.NumNodes} {Properties.Resources.NodesText}"
   };

   public DateTime? LastOpen
   {
      // Ticks are stored in UTC. A value of 0 or less means never opened and reads as null.
      get => Dto.LastOpenedTicksUtc > 0 ? new DateTime(Dto.LastOpenedTicksUtc).ToLocalTime() : null;
      set
      {
         if (Equals(LastOpen, value)) return;
         // Setting null clears the stored ticks to 0.
         Dto.LastOpenedTicksUtc = value?.ToUniversalTime().Ticks ?? 0;
         NotifyOfPropertyChange(nameof(LastOpenText));
         NotifyOfPropertyChange(nameof(LastOpen));
      }
   }
   
   public ICommand OnClick => _onClick;   
   public ICommand RemoveFromListCommand => _removeFromListCommand;

   public bool IsPinned
   {
      get => Dto.Pinned;
      set
      {
         if (IsPinned == value) return;
         Dto.Pinned = value;
         NotifyOfPropertyChange(nameof(IsPinned));
      }
   }

   public int NumNodes => FileInfo?.NumNodes ?? 0;
   public uint Checksum => FileInfo?.Checksum ?? 0;
   /// <summary>
   /// A checksum of 0 counts as not compiled. For example, 0x1A2B displays as "Compiled: 00001a2b".
   /// </summary>
   public string? ChecksumText => Checksum != 0 ? $"Compiled: {Checksum:x8}" : null;

   /// <summary>
   /// Formats the date and then the time, using the current UI culture's short patterns.
   /// </summary>
   public string? LastOpenText => LastOpen?.ToString(CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern 
                                                     + " " + CultureInfo.CurrentUICulture.DateTimeFormat.ShortTimePattern);

   public RecentProjectViewModel(NoProjectOpenViewModel parent, RecentProject_DTO dto)
   {
      _parent = parent ?? throw new ArgumentNullException(nameof(parent));
      _dto = dto ?? throw new ArgumentNullException(nameof(dto));
      _onClick = new AsyncCommand(OpenProjectHandler);
      _removeFromListCommand = new AsyncCommand(RemoveFromList);

      // File details are read eagerly. Any exception leaves FileInfo null rather than failing
      // construction.
      if (File.Exists(Dto.Path))
      {
         try
         {
            var file = new Data.Serialization.ProjectFile(Dto.Path);
            FileInfo = file.ReadInfo();
         }
         catch (Exception)
         { }
      }
   }

   public async Task RemoveFromList()
   {
      Parent.RecentProjects.Remove(this);
      // Persists the removal without the sort and file checks of CleanSortAndUpdate.
      Parent.UpdateAppState();
   }

   private async Task OpenProjectHandler()
   {
      var projectManager = IoC.Get<IProjectManager>();
      // Success stamps the entry as opened now. Failure makes the parent drop entries whose files
      // are missing or unreadable, which may include this one.
      if (await projectManager.OpenProject(Path))
      {
         LastOpen = DateTime.Now;
      }
      else
      {
         Parent.Update();
      }
   }
}
