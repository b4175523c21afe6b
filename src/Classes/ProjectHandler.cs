/*
 * Keeps the list of CD projects and the selected project in step with the projects file and the
 * main view model. InitializeProjects decides whether the file needs upgrading, rebuilds the list
 * through the view model's ProjectFilesReaderWriter, then picks a starting project.
 * HandleProjectChange sends create, edit, delete, first-load and selection events to their
 * handlers. An edit first takes a snapshot of the selected project and then compares it with the
 * rebuilt entry. The changed fields are recorded in flags that HandleProjectSelectionChange reads
 * while IsProjectEdit is true, so only the affected parts are refreshed.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using MP3ListagoWPF.ViewModels;
using MP3ListagoWPF.Resources;

namespace MP3ListagoWPF.Classes
{
    internal class ProjectHandler
    {
        /// <summary>
        /// Chooses between the upgrade reader and the normal reader in RebuildProjectList; it is
        /// set in InitializeProjects and cleared after a rewrite.
        /// </summary>
        private bool _projectFileNeedsUpgrading;

        public ProjectHandler(Mp3ListagoViewModel mp3ListagoViewModel, DataModel dataModel)
        {
            this.Mp3ListagoViewModel = mp3ListagoViewModel;
            this.DataModel = dataModel;
        }

        public Mp3ListagoViewModel Mp3ListagoViewModel { get; set; }
        public DataModel DataModel { get; set; }
        public bool IsProjectEdit { get; set; }
        public CDProject TempSelectedProjectForEditing { get; set; }
        public bool ProjectEditSourceFolderChanged { get; set; }
        public bool ProjectEditDiskTypeChanged { get; set; }

        public void InitializeProjects()
        {
            // The upgrade check runs only when a projects file exists, and it must happen before
            // RebuildProjectList, which reads this flag.
            if (File.Exists(this.DataModel.ProjectFile))
            {    
                 _projectFileNeedsUpgrading = Mp3ListagoViewModel.ProjectFilesReaderWriter.ProjectFileNeedsUpgrading();
            }
            else
            {
                _projectFileNeedsUpgrading = false;
            }

            IsProjectEdit = false;
            RebuildProjectList();
            SetInitialProject();

            // A missing settings folder is treated as a first run: the folder is created and the
            // welcome text is shown; on later starts the folder exists and no message appears.
            if (!Directory.Exists(this.DataModel.SettingsFolder))
            {
                Directory.CreateDirectory(this.DataModel.SettingsFolder);
                MessageHandler.ShowMessageBoxBigText(AppStrings.TitleWelcomePleaseRead, AppStrings.PleaseReadWhyICreated);                
            }
        }

        /// <summary>
        /// Re-reads the projects file through the view model's reader and does nothing when there
        /// is no file. When the reader reports that a rewrite is needed, the user is told which
        /// projects lack a root or default source folder, and the file is rewritten. Any exception
        /// is logged and reported rather than passed to the caller.
        /// </summary>
        private void RebuildProjectList()
        {
            if (File.Exists(this.DataModel.ProjectFile))
            {
                try
                {
                    ProjectFileArgs projectFileArgs = _projectFileNeedsUpgrading ? Mp3ListagoViewModel.ProjectFilesReaderWriter.RebuildProjectListForUpgrade() : Mp3ListagoViewModel.ProjectFilesReaderWriter.RebuildProjectList();

                    if (projectFileArgs._isRewriteRequired)
                    {
                        string missingRootFolderProjects = string.Empty;
                        string missingSourceFolderProjects = string.Empty;

                        if (projectFileArgs._isProjectFolderMissing)
                        {
                            // Drops the last two characters of the collected project names before
                            // placing them in the message.
                            missingRootFolderProjects = projectFileArgs._projectsMissingRootFolder.Substring(0, projectFileArgs._projectsMissingRootFolder.Length - 2);
                            MessageHandler.ShowMessageBox(AppStrings.TitleProjectError, string.Format(AppStrings.ErrorProjectsWillBeRemoved, missingRootFolderProjects)); 
                        }

                        if (projectFileArgs._isDefaultSourceFolderMissing)
                        {
                            missingSourceFolderProjects = projectFileArgs._projectsMissingDefaultSourceFolder.Substring(0, projectFileArgs._projectsMissingDefaultSourceFolder.Length - 2);
                            MessageHandler.ShowMessageBox(AppStrings.TitleProjectError, string.Format(AppStrings.ErrorDefaultSourceFolderMissing, missingSourceFolderProjects));                           
                        }
                        Mp3ListagoViewModel.ProjectFilesReaderWriter.RewriteProjectsFile();
                        // Cleared so that later rebuilds in this session use the normal reader.
                        _projectFileNeedsUpgrading = false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogging.WriteToLog(ex);
                    MessageHandler.ShowMessageBox(AppStrings.TitleErrorInitializingProjects, AppStrings.ErrorReadingProjectsFile); 
                }
            }
        }

        /// <summary>
        /// Runs only when there is at least one project. The list is sorted by name into a new
        /// collection, and the project named in the global settings file is selected, compared
        /// case-insensitively. If no name is stored or none matches, the alphabetically first
        /// project is selected. For example, a stored name "rock mix" selects a project named "Rock
        /// Mix".
        /// </summary>
        private void SetInitialProject()
        {
            if (Mp3ListagoViewModel.ProjectList.Count > 0)
            {
                Mp3ListagoViewModel.ProjectList = new ObservableCollection<CDProject>(Mp3ListagoViewModel.ProjectList.OrderBy(a => a.Name));
                string loadedProject = Mp3ListagoViewModel.ProjectFilesReaderWriter.ReadGlobalSettingsFile();
                
                if (!string.IsNullOrEmpty(loadedProject))
                {
                    bool loadedProjectFound = false;

                    foreach (CDProject project in Mp3ListagoViewModel.ProjectList)
                    {
                        if (string.Compare(project.Name.ToUpper(), loadedProject.ToUpper()) == 0)
                        {
                            loadedProjectFound = true;
                            Mp3ListagoViewModel.SelectedProject = project;
                            break;
                        }
                    }

                    if (!loadedProjectFound)
                    {
                        Mp3ListagoViewModel.SelectedProject = Mp3ListagoViewModel.ProjectList[0];
                    }
                }
                else
                {
                    Mp3ListagoViewModel.SelectedProject = Mp3ListagoViewModel.ProjectList[0];
                }

                Mp3ListagoViewModel.UpdateProjectSizeString();
            }
        }

        public void HandleProjectChange(ProjectChangeType projectChangeType, CDProject cdProject)
        {
            switch (projectChangeType)
            {
                case ProjectChangeType.Create:
                    HandleProjectCreated(cdProject);
                    break;

                case ProjectChangeType.Edit:
                    // IsProjectEdit stays true only while HandleProjectEdited runs;
                    // HandleProjectSelectionChange checks it to choose its partial-refresh path.
                    IsProjectEdit = true;
                    // The current selection is copied before the list is rebuilt, so
                    // HandleProjectEdited can compare the saved project with its old source folder
                    // and MaxSize.
                    TempSelectedProjectForEditing = new CDProject()
                    {
                        Name = Mp3ListagoViewModel.SelectedProject.Name,
                        RootFolder = Mp3ListagoViewModel.SelectedProject.RootFolder,
                        SourceFolder = Mp3ListagoViewModel.SelectedProject.SourceFolder,
                        MediaType = Mp3ListagoViewModel.SelectedProject.MediaType,
                        MaxSize = Mp3ListagoViewModel.SelectedProject.MaxSize
                    };
                    HandleProjectEdited(cdProject);
                    IsProjectEdit = false;
                    break;

                case ProjectChangeType.Delete:
                    HandleProjectDeleted();
                    break;

                case ProjectChangeType.FirstLoad:
                    InitializeProjects();
                    break;

                case ProjectChangeType.SelectNew:
                    HandleProjectSelectionChange();
                    break;
            }
        }
        
        /// <summary>
        /// With no selection, the source paths, song lists, playlists and destination folder are
        /// cleared, except during an edit. With a selection, the global settings file is written on
        /// a separate thread and the dependent data is refreshed. A normal change refreshes
        /// everything, while an edit refreshes only the size string or the source list, as its
        /// flags say.
        /// </summary>
        public void HandleProjectSelectionChange()
        {
            if (Mp3ListagoViewModel.SelectedProject == null)
            {
                if (!IsProjectEdit)
                {
                    this.DataModel.SelectedSourcePaths.Clear();
                    Mp3ListagoViewModel.SourceSongList.Clear();
                    Mp3ListagoViewModel.Playlists.Clear();
                    Mp3ListagoViewModel.PlaylistSongs.Clear();
                    this.DataModel.CurrentDestinationPlaylistFolder = string.Empty;
                }
            }
            else 
            {
                // The write runs on its own thread, so this method goes on refreshing without
                // waiting for it to finish.
                Thread writeToGlobalSettingsFileThread = new Thread(Mp3ListagoViewModel.ProjectFilesReaderWriter.WriteGlobalSettingsFile);
                writeToGlobalSettingsFileThread.Start();

                if (IsProjectEdit)
                {
                    // HandleProjectEdited sets this flag when MaxSize differs from the snapshot,
                    // so a changed size needs only the size string updated.
                    if (ProjectEditDiskTypeChanged)
                    {
                        Mp3ListagoViewModel.UpdateProjectSizeString();
                    }

                    // Example: if an edit moves the source folder from one path to another, the
                    // source paths are replaced with the new folder and the song list is reloaded
                    // from it; playlists are left as they are.
                    if (ProjectEditSourceFolderChanged)
                    {
                        this.DataModel.SelectedSourcePaths.Clear();
                        this.DataModel.SelectedSourcePaths.Add(Mp3ListagoViewModel.SelectedProject.SourceFolder);
                        Mp3ListagoViewModel.StartRefreshSourceSongList(this.DataModel.SelectedSourcePaths, null, false);
                    }
                }
                else
                {
                    // A different project was picked, so the source list, playlist combo box and
                    // size string are all rebuilt for it.
                    this.DataModel.SelectedSourcePaths.Clear();
                    this.DataModel.SelectedSourcePaths.Add(Mp3ListagoViewModel.SelectedProject.SourceFolder);
                    Mp3ListagoViewModel.StartRefreshSourceSongList(this.DataModel.SelectedSourcePaths, null, false);
                    Mp3ListagoViewModel.PlaylistHandler.RefreshSelectPlaylistComboBox(null);
                    Mp3ListagoViewModel.UpdateProjectSizeString();
                }
            }
        }
            
        /// <summary>
        /// Rebuilds the list, then selects the new project by case-insensitive name. With a null
        /// project only the rebuild happens, and no selection is made if the name is not found.
        /// </summary>
        internal void HandleProjectCreated(CDProject newProject)
        {
            RebuildProjectList();

            if (newProject != null)
            {
                foreach (CDProject project in Mp3ListagoViewModel.ProjectList)
                {
                    if (string.Compare(project.Name.ToUpper(), newProject.Name.ToUpper()) == 0)
                    {
                        Mp3ListagoViewModel.SelectedProject = project;
                        break;
                    }
                }
            }
        }

        private void HandleProjectEdited(CDProject editedProject)
        {
            // Both flags are reset first so that values from an earlier edit cannot carry over;
            // they are then set by comparing the rebuilt entry with the snapshot before
            // SelectedProject is assigned.
            ProjectEditSourceFolderChanged = false;
            ProjectEditDiskTypeChanged = false;
            RebuildProjectList();
            
            if (editedProject != null)
            {
                foreach (CDProject project in Mp3ListagoViewModel.ProjectList)
                {
                    if (string.Compare(project.Name.ToUpper(), editedProject.Name.ToUpper()) == 0)
                    {
                        if (project.SourceFolder != TempSelectedProjectForEditing.SourceFolder)
                        {
                            ProjectEditSourceFolderChanged = true;
                        }

                        // A different MaxSize counts as a disk type change.
                        if (project.MaxSize != TempSelectedProjectForEditing.MaxSize)
                        {
                            ProjectEditDiskTypeChanged = true;
                        }

                        Mp3ListagoViewModel.SelectedProject = project;                        
                        break;
                    }
                }
            }
            // The success message names the selected project, which is still the previous
            // selection if no rebuilt entry matched the edited name.
            MessageHandler.ShowMessageBox(AppStrings.ProjectOrPlaylistSaveSuccessTitle, string.Format(AppStrings.ProjectSaveSuccessMessage, Mp3ListagoViewModel.SelectedProject.Name));
        }

        internal void HandleProjectDeleted()
        {
            // A failed rewrite is logged and reported, but the list is still rebuilt from whatever
            // the file then holds.
            try
            {
                Mp3ListagoViewModel.ProjectFilesReaderWriter.RewriteProjectsFileForDeletedProject();
            }
            catch (Exception ex)
            {
                ErrorLogging.WriteToLog(ex);
                MessageHandler.ShowMessageBox(AppStrings.TitleProjectError, AppStrings.ErrorProblemWritingProjectsFile);
            }
            RebuildProjectList();

            if (Mp3ListagoViewModel.ProjectList.Count > 0)
            {
                // Selects the last remaining project; with three projects left that is index 2.
                Mp3ListagoViewModel.SelectedProject = Mp3ListagoViewModel.ProjectList[Mp3ListagoViewModel.ProjectList.Count - 1];
            }
            else
            {
                // With no projects left, the selection is cleared and HandleProjectSelectionChange
                // is called directly so that the dependent lists and paths are emptied.
                Mp3ListagoViewModel.SelectedProject = null;
                HandleProjectSelectionChange();
            }
        }
    }
}
