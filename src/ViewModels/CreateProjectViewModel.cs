/*
 * Backs the project creation dialog. The constructor stores the main view model, data model, view
 * and result handler, selects CD as the media choice, and builds three commands. The browse
 * command lets the user pick a default source folder and rejects empty, illegal-character and UNC
 * paths. The save command validates the name and folder, creates a folder under the projects
 * folder, and writes the project's header lines through the main view model's project file writer.
 * It then fills NewProject and marks the result Yes before closing. Cancel closes the view without
 * touching the result, so NewProject stays unset.
 */
namespace MP3ListagoWPF.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Input;
    using MP3ListagoWPF.Classes;
    using MP3ListagoWPF.Views;

    /// <summary>
    /// This class provides the view model for the CreateProjectView class.
    /// </summary>
    internal class CreateProjectViewModel : ViewModelBase
    {
        /// <summary>
        /// Owner window for every message box shown here, and the window each finishing command
        /// closes.
        /// </summary>
        private readonly CreateProjectView _createProjectView;

        /// <summary>
        /// The creator passes this object in, so whoever holds the same instance sees the Yes set
        /// after a successful save.
        /// </summary>
        private DialogResultHandler _dialogResultHandler;

        /// <summary>
        /// Starts false and is only ever set to true, so the other-media warning appears at most
        /// once for each dialog instance, however often the option is toggled.
        /// </summary>
        private bool _otherWarningShown;

        private string _projectNameText;

        /// <summary>
        /// The save command checks these three flags in the order CD, DVD, other, so the first true
        /// flag wins. If none is true, the project file gets no MediaType or MaxSize lines and
        /// NewProject.MediaType is left unset.
        /// </summary>
        private bool _radioButtonCdChecked;

        private bool _radioButtonDvdChecked;

        private bool _radioButtonOtherChecked;

        /// <summary>
        /// Stays null until a folder is assigned; save refuses to continue while it is null or
        /// empty.
        /// </summary>
        private string _defaultSourceFolder;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateProjectViewModel" /> class.
        /// </summary>
        /// <param name="mp3ListagoViewModel">The main view model</param>
        /// <param name="dataModel">The data model</param>
        /// <param name="createProjectView">The create project view</param>
        /// <param name="dialogResultHandler">The dialog result handler</param>
        public CreateProjectViewModel(
            Mp3ListagoViewModel mp3ListagoViewModel, DataModel dataModel, 
            CreateProjectView createProjectView, DialogResultHandler dialogResultHandler)
        {
            this._dialogResultHandler = dialogResultHandler;
            this._createProjectView = createProjectView;
            this.Mp3ListagoViewModel = mp3ListagoViewModel;
            this.DataModel = dataModel;

            // CD starts selected so a fresh dialog already has a media choice.
            this._radioButtonCdChecked = true;
            this._radioButtonDvdChecked = false;
            this._radioButtonOtherChecked = false;

            // Starts empty rather than null; the save command rejects both, so a name must be
            // typed before anything is written.
            this._projectNameText = string.Empty;

            // The command lambdas capture this instance and read the properties when they run, not
            // when they are created.
            this.CreateCommands();
        }
        #endregion Constructor

        /// <summary>
        /// Creates the commands.
        /// </summary>
        private void CreateCommands()
        {
            // New Project Commands
            this.BrowseForFolderCommand = new CommandBase(
                    (arg) =>
                    {
                        // If the dialog is cancelled, DefaultSourceFolder keeps its previous
                        // value.
                        FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                        folderBrowser.Description = MP3ListagoWPF.Resources.AppStrings.ChooseDefaultSourceFolderMessage;
                        
                        if (folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (string.IsNullOrEmpty(folderBrowser.SelectedPath))
                            {
                                MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleErrorCreatingProject, MP3ListagoWPF.Resources.AppStrings.ErrorDidNotChooseDefaultSongFolder, this._createProjectView);
                                return;
                            }

                            if (HelperMethods.ContainsIllegalCharacters(folderBrowser.SelectedPath))
                            {
                                MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleErrorCreatingProject, MP3ListagoWPF.Resources.AppStrings.ErrorInvalidChars, this._createProjectView);
                                return;
                            }

                            // A local path such as C:\Music gives IsUnc false, while a share path
                            // such as \\server\share gives true and is rejected.
                            bool isUncFolder = new Uri(folderBrowser.SelectedPath).IsUnc;
                            if (isUncFolder)
                            {
                                MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleErrorCreatingProject, MP3ListagoWPF.Resources.AppStrings.ErrorUNCFoldersNotSupported, this._createProjectView);
                                return;
                            }

                            // Reached only after the empty, illegal-character and UNC checks all
                            // pass.
                            this.DefaultSourceFolder = folderBrowser.SelectedPath;
                        }
                    }, (arg) => { return true; });

            // Checks run in a fixed order and stop at the first failure, showing a message and
            // leaving the dialog open. The order is: empty name, illegal name characters, no
            // source folder, duplicate project name, source folder inside the projects folder, and
            // an existing non-empty project folder.
            this.SaveProjectCommand = new CommandBase(
                    (arg) =>
                    {
                        if (string.IsNullOrEmpty(ProjectNameText))
                        {
                            // Show error.
                            MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleErrorCreatingProject, MP3ListagoWPF.Resources.AppStrings.ErrorInvalidProjectName, this._createProjectView);
                            return;
                        }
                        
                        if (HelperMethods.ContainsIllegalNameCharacters(ProjectNameText))
                        {
                            // Show error.
                            MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleErrorCreatingProject, MP3ListagoWPF.Resources.AppStrings.ErrorProjectInvalidChars, this._createProjectView);
                            return;
                        }

                        if (string.IsNullOrEmpty(DefaultSourceFolder))
                        {
                            MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleErrorCreatingProject, MP3ListagoWPF.Resources.AppStrings.ErrorChooseDefaultSongFolder, this._createProjectView);
                            return;
                        }

                        // Check to see if the project name exists already.
                        if (this.Mp3ListagoViewModel.ProjectList.Any(project => string.Compare(project.Name, ProjectNameText, true) == 0))
                        {
                            MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleErrorCreatingProject, string.Format(MP3ListagoWPF.Resources.AppStrings.ErrorProjectNameAlreadyExists, ProjectNameText), this._createProjectView);
                            return;
                        }
                                                
                        // Check to see if the default source folder is contained within the projects folder.
                        if (HelperMethods.IsPathWithinFolder(DefaultSourceFolder, DataModel.ProjectsFolder))
                        {
                            MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleErrorCreatingProject, MP3ListagoWPF.Resources.AppStrings.ErrorSourceFolderWithinProject, this._createProjectView);
                            return;
                        }

                        // Check to see if project folder name already exists.
                        if (Directory.Exists(Path.Combine(DataModel.ProjectsFolder, ProjectNameText)))
                        {
                            string[] filesInDirectory = Directory.GetFileSystemEntries(Path.Combine(DataModel.ProjectsFolder, ProjectNameText));
                            if (filesInDirectory.Count() > 0)
                            {
                                MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleErrorCreatingProject, string.Format(MP3ListagoWPF.Resources.AppStrings.ErrorProjectFolderExistsNotEmpty, ProjectNameText), this._createProjectView);
                                return;
                            }
                        }

                        // Create a new folder for the cd project.
                        try
                        {
                            // Any exception from creating the folder or writing the project file
                            // lands in the catch below.
                            Directory.CreateDirectory(Path.Combine(DataModel.ProjectsFolder, ProjectNameText));

                            // Create the project file.
                            List<string> newProjectFileLines = new List<string>();

                            // Builds a bracketed section header followed by key=value lines. For a
                            // CD project named Mix, the lines are [Mix], RootFolder set to the
                            // projects folder combined with Mix, SourceFolder set to the chosen
                            // folder, MediaType=CD and MaxSize=700.
                            newProjectFileLines.Add("[" + ProjectNameText + "]");
                            newProjectFileLines.Add("RootFolder=" + Path.Combine(DataModel.ProjectsFolder, ProjectNameText));
                            newProjectFileLines.Add("SourceFolder=" + DefaultSourceFolder);

                            if (RadioButtonCdChecked)
                            {
                                newProjectFileLines.Add("MediaType=CD");
                                newProjectFileLines.Add("MaxSize=700");
                            }
                            else if (RadioButtonDvdChecked)
                            {
                                newProjectFileLines.Add("MediaType=DVD");
                                newProjectFileLines.Add("MaxSize=4300");
                            }
                            else if (RadioButtonOtherChecked)
                            {
                                newProjectFileLines.Add("MediaType=Other Disk Drive");
                                newProjectFileLines.Add("MaxSize=1000000");
                            }

                            // Save to disk.
                            this.Mp3ListagoViewModel.ProjectFilesReaderWriter.WriteNewLinesToProjectFile(newProjectFileLines, true);
                        }
                        catch (Exception ex)
                        {
                            // On failure the error is logged and shown, and the view closes
                            // without setting Yes, so the caller sees no new project. A folder
                            // created before a failing write is not removed.
                            ErrorLogging.WriteToLog(ex);
                            MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleErrorCreatingProject, MP3ListagoWPF.Resources.AppStrings.ErrorProblemCreatingProject, this._createProjectView);
                            this._createProjectView.Close();
                            return;
                        }

                        // Built only after the file write succeeds. Its MediaType strings are the
                        // same ones written to the file, and RootFolder is combined the same way
                        // as the RootFolder line.
                        this.NewProject = new CDProject();
                        if (RadioButtonCdChecked)
                        {
                            this.NewProject.MediaType = "CD";
                        }
                        else if (RadioButtonDvdChecked)
                        {
                            this.NewProject.MediaType = "DVD";
                        }
                        else if (RadioButtonOtherChecked)
                        {
                            this.NewProject.MediaType = "Other Disk Drive";
                        }

                        this.NewProject.Name = ProjectNameText;
                        this.NewProject.RootFolder = Path.Combine(DataModel.ProjectsFolder, ProjectNameText);
                        this.NewProject.SourceFolder = DefaultSourceFolder;

                        // The result is set before Close, so it is already in place when the
                        // caller resumes after the view closes.
                        this._dialogResultHandler.DialogResults = DialogResults.Yes;
                        this._createProjectView.Close();
                    },
                    (arg) => { return true; });

            this.CancelCommand = new CommandBase(
                    (arg) =>
                    {
                        // Leaves the dialog result and NewProject untouched.
                        this._createProjectView.Close();
                    },
                     (arg) => { return true; });
        }

        /// <summary>
        /// Gets or sets the Mp3ListagoViewModel.
        /// </summary>
        public Mp3ListagoViewModel Mp3ListagoViewModel { get; set; }

        #region DataModel
        /// <summary>
        /// Gets or sets the DataModel.
        /// </summary>
        public DataModel DataModel { get; set; }
        #endregion DataModel

        #region Project

        /// <summary>
        /// Gets or sets the NewProject.
        /// </summary>
        public CDProject NewProject { get; set; }
        #endregion Project

        #region ICommands

        /// <summary>
        /// Gets or sets the BrowseForFolderCommand.
        /// </summary>
        public ICommand BrowseForFolderCommand { get; set; }

        /// <summary>
        /// Gets or sets the SaveProjectCommand.
        /// </summary>
        public ICommand SaveProjectCommand { get; set; }

        /// <summary>
        /// Gets or sets the CancelCommand.
        /// </summary>
        public ICommand CancelCommand { get; set; }

        #endregion ICommands

        #region Properties

        /// <summary>
        /// Gets or sets the ProjectNameText.
        /// </summary>
        public string ProjectNameText
        {
            get
            {
                return this._projectNameText;
            }

            set
            {
                this._projectNameText = value;
                // Raises the notification on every assignment, even when the value has not
                // changed.
                this.OnPropertyChanged("ProjectNameText");
            }
        }

        #region Radio Buttons

        /// <summary>
        /// Gets or sets RadioButtonCD IsChecked.
        /// </summary>
        public bool RadioButtonCdChecked
        {
            get
            {
                return this._radioButtonCdChecked;
            }

            set
            {
                // Does not clear the other two media flags.
                this._radioButtonCdChecked = value;
                this.OnPropertyChanged("RadioButtonCdChecked");
            }
        }

        /// <summary>
        /// Gets or sets RadioButtonDVD IsChecked.
        /// </summary>
        public bool RadioButtonDvdChecked
        {
            get
            {
                return this._radioButtonDvdChecked;
            }

            set
            {
                this._radioButtonDvdChecked = value;
                this.OnPropertyChanged("RadioButtonDvdChecked");
            }
        }

        /// <summary>
        /// Gets or sets RadioButtonOther IsChecked.
        /// </summary>
        public bool RadioButtonOtherChecked
        {
            get
            {
                return this._radioButtonOtherChecked;
            }

            set
            {
                // The warning is shown before the new value is stored, and only on the first
                // change to true; assigning false skips straight to storing.
                if (value)
                {
                    // We only show the warning if the other disk
                    // option was not previously checked.
                    if (this._otherWarningShown == false)
                    {
                        if (value == true)
                        {
                            MessageHandler.ShowMessageBox(MP3ListagoWPF.Resources.AppStrings.TitleDiskSizeInformation, MP3ListagoWPF.Resources.AppStrings.ErrorMediaChangeToOther, this._createProjectView);
                            this._otherWarningShown = true;
                        }
                    }
                }

                this._radioButtonOtherChecked = value;
                this.OnPropertyChanged("RadioButtonOtherChecked");
            }
        }
        #endregion Radio Buttons

        /// <summary>
        /// Gets or sets the DefaultSourceFolder.
        /// </summary>
        public string DefaultSourceFolder
        {
            get
            {
                return this._defaultSourceFolder;
            }

            set
            {
                // The setter does no validation itself; the browse command runs its checks before
                // assigning.
                this._defaultSourceFolder = value;
                this.OnPropertyChanged("DefaultSourceFolder");
            }
        }
        #endregion Properties
    }
}
