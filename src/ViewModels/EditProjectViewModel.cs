/*
 * Backs a project-editing dialog. The constructor copies the main view model's selected project
 * into ThisProject, checks the radio button that matches its media type and measures the project's
 * current size once. The CD and DVD setters refuse a choice when that size is above 700 or 4300,
 * and the Other setter warns once. Rename only swaps a text block for a text box.
 * SaveProjectCommand does the work: it moves the root folder under DataModel.ProjectsFolder when
 * the name changed, rebuilds the shared ProjectList, rewrites the settings lines of every project
 * and closes the view.
 */
using MP3ListagoWPF.Classes;
using MP3ListagoWPF.Resources;
using MP3ListagoWPF.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.IO;
using System.Windows;
using System.Windows.Forms;

namespace MP3ListagoWPF.ViewModels
{
    /// <summary>
    /// The view, the dialog handler and the main view model are all passed in. The commands close
    /// the passed view directly, and only the save sets DialogResults to Yes.
    /// </summary>
    class EditProjectViewModel : ViewModelBase
    {
        #region - Class-Level Fields -

        private EditProjectView _editProjectView;

        private DialogResultHandler _dialogResultHandler;

        /// <summary>
        /// Size returned by GetCurrentCDSize for the root folder at construction and never
        /// refreshed. It is compared with the same 700 and 4300 that the save writes as MaxSize for
        /// CD and DVD.
        /// </summary>
        private long _currentProjectCDSize;

        /// <summary>
        /// Limits the Other-media message to one showing per dialog; SetControls sets it when the
        /// project already uses Other.
        /// </summary>
        private bool _otherWarningShown;

        /// <summary>
        /// Name at opening. The save compares ProjectNameText with it to detect a rename, uses it
        /// to drop the old ProjectList entry, and rebuilds RootFolder from it when the rename
        /// fails.
        /// </summary>
        private string _originalProjectName;

        private string _projectNameText;

        private string _renameButtonText;

        private Visibility _projectTextBlockVisibility;

        private Visibility _projectTextBoxVisibility;

        private bool _radioButtonCdChecked;

        private bool _radioButtonDvdChecked;

        private bool _radioButtonOtherChecked;

        private string _defaultSourceFolder;

        #endregion

        #region - Constructors -

        // constructor
        public EditProjectViewModel(Mp3ListagoViewModel mp3ListagoViewModel, DataModel dataModel,
            EditProjectView editProjectView, DialogResultHandler dialogResultHandler)
        {
            _editProjectView = editProjectView;
            _dialogResultHandler = dialogResultHandler;
            Mp3ListagoViewModel = mp3ListagoViewModel;
            _originalProjectName = Mp3ListagoViewModel.SelectedProject.Name;
            DataModel = dataModel;
            SaveProjectSuccess = false;
            RenameButtonText = AppStrings.ButtonRenameText;
            ProjectTextBlockVisibility = Visibility.Visible;
            ProjectTextBoxVisibility = Visibility.Collapsed;
            // A new CDProject built from the selected project's values, so edits land here and
            // reach SelectedProject only when a save assigns it.
            ThisProject = new CDProject { Name = Mp3ListagoViewModel.SelectedProject.Name,
                RootFolder = Mp3ListagoViewModel.SelectedProject.RootFolder,
                SourceFolder = Mp3ListagoViewModel.SelectedProject.SourceFolder,
                MediaType = Mp3ListagoViewModel.SelectedProject.MediaType,
                MaxSize = Mp3ListagoViewModel.SelectedProject.MaxSize
            };
            // Cleared before SetControls, which may set it to true; placed after that call, it
            // would undo that.
            _otherWarningShown = false;
            SetControls(); // set switch controls
            CreateCommands(); // create commands
            _currentProjectCDSize = 0;
            // Computed after SetControls, which writes the radio fields directly, so the 700 and
            // 4300 limits apply only to later changes.
            _currentProjectCDSize = Mp3ListagoViewModel.Mp3ListagoController.GetCurrentCDSize(ThisProject.RootFolder, 0);
        }
        #endregion

        #region - Public Properties -

        public Mp3ListagoViewModel Mp3ListagoViewModel { get; set; }

        public DataModel DataModel { get; set; }

        public CDProject ThisProject { get; set; }

        public bool SaveProjectSuccess { get; set; }

       
        /// <summary>
        /// Assigned by the view; RenameProjectCommand focuses it on its first click, so it must be
        /// set before then.
        /// </summary>
        public System.Windows.Controls.TextBox RenameProjectTextBox { get; set; }


        public System.Windows.Input.ICommand SaveProjectCommand { get; set; }

        public System.Windows.Input.ICommand CancelCommand { get; set; }

        public System.Windows.Input.ICommand BrowseForFolderCommand { get; set; }

        public System.Windows.Input.ICommand RenameProjectCommand { get; set; }

        public string ProjectNameText
        {
            get { return _projectNameText; }
            set
            {
                _projectNameText = value;
                OnPropertyChanged("ProjectNameText");
            }
        }

        public string RenameButtonText
        {
            get { return _renameButtonText; }
            set
            {
                _renameButtonText = value;
                OnPropertyChanged("RenameButtonText");
            }
        }

        public Visibility ProjectTextBlockVisibility
        {
            get { return _projectTextBlockVisibility; }
            set { _projectTextBlockVisibility = value; OnPropertyChanged("ProjectTextBlockVisibility"); }
        }

        public Visibility ProjectTextBoxVisibility
        {
            get { return _projectTextBoxVisibility; }
            set { _projectTextBoxVisibility = value; OnPropertyChanged("ProjectTextBoxVisibility"); }
        }

        public bool RadioButtonCdChecked
        {
            get { return _radioButtonCdChecked; }
            set
            {
                if (value)
                {
                    // A refused choice returns without storing or notifying, so the field keeps
                    // its old value. For example, 700 is accepted and 701 refused, while 800 still
                    // passes the DVD limit. Unchecking is always stored.
                    if (_currentProjectCDSize > 700)
                    {
                        MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingProject, AppStrings.ErrorCantChangeCDType, _editProjectView);
                        return;
                    }
                    else
                    {
                        _radioButtonCdChecked = value;
                        OnPropertyChanged("RadioButtonCdChecked");
                    }
                }
                else
                {
                    _radioButtonCdChecked = value;
                    OnPropertyChanged("RadioButtonCdChecked");
                }
            }
        }

        public bool RadioButtonDvdChecked
        {
            get { return _radioButtonDvdChecked; }
            set
            {
                if (value)
                {
                    // Same rule as the CD setter with a limit of 4300: a size of 4300 is accepted
                    // and 4301 is refused.
                    if (_currentProjectCDSize > 4300)
                    {
                        MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingProject, AppStrings.ErrorCantChangeCDType, _editProjectView);
                        return;
                    }
                    else
                    {
                        _radioButtonDvdChecked = value;
                        OnPropertyChanged("RadioButtonDvdChecked");
                    }
                }
                else
                {
                    _radioButtonDvdChecked = value;
                    OnPropertyChanged("RadioButtonDvdChecked");
                }
            }
        }

        public bool RadioButtonOtherChecked
        {
            get { return _radioButtonOtherChecked; }
            set
            {
                // The information message appears only on the first check of Other; the choice is
                // stored either way, so Other is never refused.
                if (value && _otherWarningShown == false)
                {
                    MessageHandler.ShowMessageBox(AppStrings.TitleDiskSizeInformation, AppStrings.ErrorMediaChangeToOther, _editProjectView);
                    _otherWarningShown = true;
                }
                    
                _radioButtonOtherChecked = value;
                OnPropertyChanged("RadioButtonOtherChecked");
            }
        }

        public string DefaultSourceFolder
        {
            get { return _defaultSourceFolder; }
            set
            {
                _defaultSourceFolder = value;
                OnPropertyChanged("DefaultSourceFolder");
            }
        }

        #endregion

        #region - Private Methods -

        // set switch controls
        private void SetControls()
        {
            // The backing fields are set directly, which skips the size checks and the Other
            // message. The upper-cased comparison matches the Other Disk Drive text the save
            // writes. A media type matching none of the three leaves every button unchecked, and a
            // null one throws.
            if (ThisProject.MediaType.ToUpper() == "CD") // if cd
            {
                _radioButtonCdChecked = true;
            }
            else if (ThisProject.MediaType.ToUpper() == "DVD")
            {
                _radioButtonDvdChecked = true;
            }
            else if (ThisProject.MediaType.ToUpper() == "OTHER DISK DRIVE")
            {
                _radioButtonOtherChecked = true;
                _otherWarningShown = true;
            }
            // Set through the properties so the bound controls receive change notifications.
            DefaultSourceFolder = ThisProject.SourceFolder;
            ProjectNameText = ThisProject.Name;
        }

        // create commands
        private void CreateCommands()
        {
            // save project command
            SaveProjectCommand = new CommandBase((arg) =>
            {
                // string.Compare is case-sensitive here, so changing only the letter case also
                // takes the rename path.
                if (string.Compare(_originalProjectName, ProjectNameText) != 0) // if we changed the name, rename folders
                {
                    // A valid name whose folder already exists under ProjectsFolder is refused and
                    // the edit reverted. Reaching the else means the name is empty, has illegal
                    // characters or is free, and the next two checks tell those apart.
                    if (!string.IsNullOrEmpty(ProjectNameText) && !HelperMethods.ContainsIllegalNameCharacters(ProjectNameText)
                        && Directory.Exists(Path.Combine(DataModel.ProjectsFolder, ProjectNameText)))
                    {
                        MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingProject,
                            string.Format(AppStrings.ErrorProjectNameAlreadyExists, ProjectNameText), _editProjectView);
                        ProjectNameText = _originalProjectName;
                        ThisProject.Name = _originalProjectName;
                        // RootFolder is rebuilt from ProjectsFolder and the original name rather
                        // than restored from the selected project.
                        ThisProject.RootFolder = Path.Combine(DataModel.ProjectsFolder, _originalProjectName);
                        return;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(ProjectNameText))
                        {
                            MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingProject,
                                AppStrings.ErrorInvalidProjectRename, _editProjectView);
                            return;
                        }
                        else
                        {
                            if (HelperMethods.ContainsIllegalNameCharacters(ProjectNameText))
                            {
                                MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingProject,
                                AppStrings.ErrorProjectRenameInvalidChars, _editProjectView);
                                return;
                            }
                            else
                            {
                                try // we are attempting to rename or move the folder
                                {
                                    // The folder is moved first, and ThisProject and the list
                                    // change only if the move succeeds. Any exception reverts the
                                    // name and returns without writing the projects file.
                                    Directory.Move(ThisProject.RootFolder, Path.Combine(DataModel.ProjectsFolder, ProjectNameText));
                                    ThisProject.Name = ProjectNameText;
                                    ThisProject.RootFolder = Path.Combine(DataModel.ProjectsFolder, ProjectNameText);
                                    // A new collection holds the renamed project first, then every
                                    // entry whose name differs from the original name. Assigning
                                    // it replaces the whole ProjectList on the main view model.
                                    ObservableCollection<CDProject> tempProjectList = new ObservableCollection<CDProject>();
                                    tempProjectList.Add(ThisProject);
                                    foreach (CDProject cdProject in Mp3ListagoViewModel.ProjectList)
                                    {
                                        if (cdProject.Name != _originalProjectName)
                                        {
                                            tempProjectList.Add(cdProject);
                                        }
                                    }
                                    Mp3ListagoViewModel.ProjectList = tempProjectList;
                                }
                                catch (Exception ex)
                                {
                                    ErrorLogging.WriteToLog(ex);
                                    MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingProject,
                                        AppStrings.ErrorRenamingProjectFolderMessage, _editProjectView);
                                    ProjectNameText = _originalProjectName;
                                    ThisProject.Name = _originalProjectName;
                                    ThisProject.RootFolder = Path.Combine(DataModel.ProjectsFolder, _originalProjectName); ;
                                    return;
                                }
                            }

                            
                        }
                    }
                }

                List<string> updatedProjectSettings;

                // When the root folder no longer exists, nothing is written, yet the dialog still
                // closes below with Yes and SaveProjectSuccess set to true.
                if (Directory.Exists(ThisProject.RootFolder))
                {
                    
                    // if root folder still exists then we proceed to write data to the projects file
                    updatedProjectSettings = new List<string>();

                    // Every project in ProjectList is written as five lines: a bracketed name,
                    // then RootFolder, SourceFolder, MediaType and MaxSize; for a project named
                    // Mix the first line is [Mix]. The edited project is matched by upper-cased
                    // name and takes its values from ThisProject, DefaultSourceFolder and the
                    // radio buttons.
                    foreach (var item in Mp3ListagoViewModel.ProjectList)
                    {
                        if (string.Compare(ThisProject.Name.ToUpper(), item.Name.ToUpper()) != 0)
                        {
                            updatedProjectSettings.Add("[" + item.Name + "]");
                            updatedProjectSettings.Add("RootFolder=" + item.RootFolder);
                            updatedProjectSettings.Add("SourceFolder=" + item.SourceFolder);
                            updatedProjectSettings.Add("MediaType=" + item.MediaType);
                            updatedProjectSettings.Add("MaxSize=" + item.MaxSize);
                        }
                        else
                        {
                            updatedProjectSettings.Add("[" + ThisProject.Name + "]");
                            updatedProjectSettings.Add("RootFolder=" + ThisProject.RootFolder);
                            updatedProjectSettings.Add("SourceFolder=" + DefaultSourceFolder);
                            // The checked button decides both lines: CD gives 700, DVD 4300 and
                            // Other 1000000. This choice changes only the written lines, not
                            // ThisProject's own MediaType and MaxSize.
                            if (RadioButtonCdChecked == true)
                            {
                                updatedProjectSettings.Add("MediaType=CD");
                                updatedProjectSettings.Add("MaxSize=700");
                                
                            }
                            else if (RadioButtonDvdChecked == true)
                            {
                                updatedProjectSettings.Add("MediaType=DVD");
                                updatedProjectSettings.Add("MaxSize=4300");
                            }
                            else if (RadioButtonOtherChecked == true)
                            {
                                updatedProjectSettings.Add("MediaType=Other Disk Drive");
                                updatedProjectSettings.Add("MaxSize=1000000");
                            }
                            else // a refused disc type leaves none checked: keep the project's own
                            {
                                updatedProjectSettings.Add("MediaType=" + ThisProject.MediaType);
                                updatedProjectSettings.Add("MaxSize=" + ThisProject.MaxSize);
                            }
                        }
                    }

                    // write project data to the projects file
                    try
                    {
                        // On success ThisProject becomes the selected project. A failure logs,
                        // reports, sets SaveProjectSuccess to false and closes without setting a
                        // dialog result.
                        Mp3ListagoViewModel.ProjectFilesReaderWriter.WriteNewLinesToProjectFile(updatedProjectSettings, false);
                        Mp3ListagoViewModel.SelectedProject = ThisProject;
                    }
                    catch (Exception ex)
                    {
                        ErrorLogging.WriteToLog(ex);
                        MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingProject,
                            AppStrings.ErrorProblemWritingProjectsFile, _editProjectView);
                        SaveProjectSuccess = false;
                        _editProjectView.Close();
                        return;
                    }
                    
                }

                // close edit project view
                _dialogResultHandler.DialogResults = DialogResults.Yes;
                // Reached after a successful write or when the root folder is missing; every early
                // return above skips both of these settings.
                SaveProjectSuccess = true;
                _editProjectView.Close();



            }, (arg) =>
            {
                return true;
            });

            // cancel command
            CancelCommand = new CommandBase((arg) =>
            {
                // Closes without touching DialogResults, and SaveProjectSuccess keeps the false
                // set in the constructor.
                _editProjectView.Close();
            }, (arg) =>
            {
                return true;
            });

            // rename project command
            RenameProjectCommand = new CommandBase((arg) =>
            {
                // set text value for button
                if (ProjectTextBlockVisibility == Visibility.Visible)
                {
                    
                    // Both toggles run on each click, and the second one's button text wins. From
                    // the constructor's state, the first click hides the text block, shows the
                    // text box and gives Done; the next click restores the block and Rename. The
                    // new name is applied only by the save.
                    ProjectTextBlockVisibility = Visibility.Collapsed;
                    RenameButtonText = AppStrings.ButtonDoneText;
                    
                }
                else
                {
                    
                    ProjectTextBlockVisibility = Visibility.Visible;
                    RenameButtonText = AppStrings.ButtonRenameText;
                }

                // visibility logic
                if (ProjectTextBoxVisibility == Visibility.Visible)
                {
                    ProjectTextBoxVisibility = Visibility.Collapsed;
                    RenameButtonText = AppStrings.ButtonRenameText;
                }
                else
                {
                    ProjectTextBoxVisibility = Visibility.Visible;
                    RenameButtonText = AppStrings.ButtonDoneText;
                    
                    // Throws if the view has not assigned RenameProjectTextBox.
                    RenameProjectTextBox.Focus(); // focus on textbox
                    RenameProjectTextBox.CaretIndex = ProjectNameText.Length; // put cursor at end
                }
                
                
            }, (arg) =>
            {
                return true;
            });

            // browse for folder command
            BrowseForFolderCommand = new CommandBase((arg) =>
            {
                // The WinForms dialog is disposed by the using block; cancelling it leaves
                // DefaultSourceFolder unchanged.
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.Description = AppStrings.ChooseDefaultSourceFolderMessage;
                

                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (string.IsNullOrEmpty(dialog.SelectedPath))
                        {
                            MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingProject,
                                AppStrings.ErrorDidNotChooseDefaultSongFolder, _editProjectView);
                            return;
                        }
                        else if (HelperMethods.ContainsIllegalCharacters(dialog.SelectedPath))
                        {
                            MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingProject,
                                AppStrings.ErrorInvalidChars, _editProjectView);
                            return;
                        }
                        else if (new Uri(dialog.SelectedPath).IsUnc) // unc folder
                        {
                            MessageHandler.ShowMessageBox(AppStrings.TitleErrorSavingProject,
                                        AppStrings.ErrorUNCFoldersNotSupported, _editProjectView);
                            return;
                        }
                        else
                            DefaultSourceFolder = dialog.SelectedPath;
                    }
                }
            }, (arg) =>
            {
                return true;
            });
        }
        #endregion

        #region - Class-Level Property Definitions -

        #endregion


    }
}
