using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using MP3ListagoWPF.ViewModels;
using MP3ListagoWPF.Resources;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// Reads and writes the projects file and the settings file. The projects file holds one
    /// section per project: a "[Name]" line followed by RootFolder=, SourceFolder=, MediaType= and
    /// MaxSize= lines. Between writes both files are left read-only and hidden.
    /// </summary>
    internal class ProjectFilesReaderWriter
    {
        private object _projectFileLocker = new object();
        private object _settingsFileLocker = new object();

        public ProjectFilesReaderWriter(Mp3ListagoViewModel mp3ListagoViewModel, DataModel dataModel)
        {
            this.Mp3ListagoViewModel = mp3ListagoViewModel;
            this.DataModel = dataModel;
            // Both files stay writable and visible from here until the next write restores
            // read-only and hidden.
            SetFileAttributesToNormal();
        }

        private void SetFileAttributesToNormal()
        {
            if (File.Exists(this.DataModel.SettingsFile))
            {
                File.SetAttributes(this.DataModel.SettingsFile, FileAttributes.Normal);
            }

            if (File.Exists(this.DataModel.ProjectFile))
            {
                File.SetAttributes(this.DataModel.ProjectFile, FileAttributes.Normal);
            }
        }

        private void SetFileAttributesToReadOnly()
        {
            if (File.Exists(this.DataModel.SettingsFile))
            {
                // Replaces all attributes, so any other flag on the file is dropped.
                File.SetAttributes(this.DataModel.SettingsFile, FileAttributes.ReadOnly | FileAttributes.Hidden);
            }

            if (File.Exists(this.DataModel.ProjectFile))
            {
                File.SetAttributes(this.DataModel.ProjectFile, FileAttributes.ReadOnly | FileAttributes.Hidden);
            }
        }
        
        public Mp3ListagoViewModel Mp3ListagoViewModel { get; set; }
        public DataModel DataModel { get; set; }

        /// <summary>
        /// Older files have no MaxSize lines; one line starting with MaxSize anywhere marks the new
        /// format. An empty file counts as needing the upgrade.
        /// </summary>
        public bool ProjectFileNeedsUpgrading()
        {
            TextReader tr = new StreamReader(this.DataModel.ProjectFile);

            string nextLine;
            bool doesProjectFileNeedUpgrading = true;

            while (tr.Peek() != -1)
            {
                nextLine = tr.ReadLine();

                if (nextLine.StartsWith("MaxSize"))
                {
                    doesProjectFileNeedUpgrading = false;                    
                    break;     
                }
            }

            tr.Close();

            return doesProjectFileNeedUpgrading;
        }

        public ProjectFileArgs RebuildProjectListForUpgrade() 
        {
            ProjectFileArgs projectFileArgs = new ProjectFileArgs(false, false, false, string.Empty, string.Empty);
            // Always rewritten, so the file gains MaxSize lines and no longer needs the upgrade.
            projectFileArgs._isRewriteRequired = true;

            TextReader tr = new StreamReader(this.DataModel.ProjectFile);

            string nextLine;
            CDProject currentProject = null;
            ObservableCollection<CDProject> projectTempList = new ObservableCollection<CDProject>();

            try
            {
                while (tr.Peek() != -1)
                {
                    nextLine = tr.ReadLine();

                    // A header must come before its key lines; a key line with no project yet
                    // throws NullReferenceException. "[Rock]" gives the name "Rock".
                    if (nextLine.StartsWith("["))
                    {
                        currentProject = new CDProject();
                        currentProject.Name = nextLine.Substring(1, nextLine.Length - 2);
                    }
                    else if (nextLine.StartsWith("RootFolder"))
                    {
                        // Split into at most two parts so an '=' inside a folder path is kept:
                        // "RootFolder=C:\a=b" gives "C:\a=b".
                        string[] splitStringArray = nextLine.Split(new char[] { '=' }, 2);
                        currentProject.RootFolder = splitStringArray[1].Trim();
                    }
                    else if (nextLine.StartsWith("SourceFolder"))
                    {
                        string[] splitStringArray = nextLine.Split(new char[] { '=' }, 2);
                        currentProject.SourceFolder = splitStringArray[1].Trim();
                    }
                    else if (nextLine.StartsWith("MediaType"))
                    {
                        // In this older format the MediaType line ends a section, so the project
                        // is completed here.
                        string[] splitStringArray = nextLine.Split('=');
                        currentProject.MediaType = splitStringArray[1].Trim();

                        // MaxSize is derived from the media type, ignoring case: CD 700, DVD 4300,
                        // Other Disk Drive 1000000. Any other type leaves MaxSize unassigned here.
                        if (currentProject.MediaType.ToUpper() == "CD")
                        {
                            currentProject.MaxSize = 700;
                        }
                        else if (currentProject.MediaType.ToUpper() == "DVD")
                        {
                            currentProject.MaxSize = 4300;
                        }
                        else if (currentProject.MediaType.ToUpper() == "OTHER DISK DRIVE")
                        {
                            currentProject.MaxSize = 1000000;
                        }

                        // Projects whose root folder is gone are dropped from the list and named
                        // in the result; a missing source folder only clears SourceFolder.
                        if (Directory.Exists(currentProject.RootFolder))
                        {
                            projectTempList.Add(currentProject);

                            if (!Directory.Exists(currentProject.SourceFolder))
                            {
                                // Names accumulate as "A, B, " with a trailing separator.
                                projectFileArgs._projectsMissingDefaultSourceFolder = projectFileArgs._projectsMissingDefaultSourceFolder + currentProject.Name + ", ";
                                currentProject.SourceFolder = string.Empty;
                                projectFileArgs._isDefaultSourceFolderMissing = true;
                            }
                        }
                        else
                        {
                            projectFileArgs._projectsMissingRootFolder = projectFileArgs._projectsMissingRootFolder + currentProject.Name + ", ";
                            projectFileArgs._isProjectFolderMissing = true;
                        }
                    }
                    else
                    {
                        // Any unrecognised line, including a blank one, ends reading, so later
                        // projects are not loaded.
                        break;
                    }
                }
            }
            finally
            {
                tr.Close();
            }
            // Projects are listed by name regardless of their order in the file.
            projectTempList = new ObservableCollection<CDProject>(projectTempList.OrderBy(a => a.Name));
            Mp3ListagoViewModel.ProjectList = projectTempList;

            return projectFileArgs;        
        }

        public ProjectFileArgs RebuildProjectList()
        {
            ProjectFileArgs projectFileArgs = new ProjectFileArgs(false, false, false, string.Empty, string.Empty);
            TextReader tr = new StreamReader(this.DataModel.ProjectFile);

            string nextLine;
            CDProject currentProject = null;
            ObservableCollection<CDProject> projectTempList = new ObservableCollection<CDProject>();

            try
            {
                while (tr.Peek() != -1)
                {
                    nextLine = tr.ReadLine();

                    if (nextLine.StartsWith("["))
                    {
                        currentProject = new CDProject();
                        currentProject.Name = nextLine.Substring(1, nextLine.Length - 2);
                    }
                    else if (nextLine.StartsWith("RootFolder"))
                    {
                        string[] splitStringArray = nextLine.Split(new char[] { '=' }, 2);
                        currentProject.RootFolder = splitStringArray[1].Trim();
                    }
                    else if (nextLine.StartsWith("SourceFolder"))
                    {
                        string[] splitStringArray = nextLine.Split(new char[] { '=' }, 2);
                        currentProject.SourceFolder = splitStringArray[1].Trim();
                    }
                    else if (nextLine.StartsWith("MediaType"))
                    {
                        string[] splitStringArray = nextLine.Split('=');
                        currentProject.MediaType = splitStringArray[1].Trim();
                    }
                    else if (nextLine.StartsWith("MaxSize"))
                    {
                        string[] splitStringArray = nextLine.Split('=');
                        // A non-numeric value throws FormatException; the reader is still closed
                        // by the finally block.
                        currentProject.MaxSize = Convert.ToInt32(splitStringArray[1].Trim());

                        if (Directory.Exists(currentProject.RootFolder))
                        {
                            projectTempList.Add(currentProject);

                            if (!Directory.Exists(currentProject.SourceFolder))
                            {
                                projectFileArgs._projectsMissingDefaultSourceFolder = projectFileArgs._projectsMissingDefaultSourceFolder + currentProject.Name + ", ";
                                currentProject.SourceFolder = string.Empty;
                                // Here a rewrite is requested only when a folder is missing.
                                projectFileArgs._isRewriteRequired = true;
                                projectFileArgs._isDefaultSourceFolderMissing = true;
                            }
                        }
                        else
                        {
                            projectFileArgs._projectsMissingRootFolder = projectFileArgs._projectsMissingRootFolder + currentProject.Name + ", ";
                            projectFileArgs._isRewriteRequired = true;
                            projectFileArgs._isProjectFolderMissing = true;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            finally
            {
                tr.Close();
            }
            projectTempList = new ObservableCollection<CDProject>(projectTempList.OrderBy(a => a.Name));
            Mp3ListagoViewModel.ProjectList = projectTempList;

            return projectFileArgs;
        }

        public void RewriteProjectsFile()
        {
            // The lock object belongs to this instance and is shared with
            // WriteNewLinesToProjectFile, so it orders writes made through this object only.
            lock (_projectFileLocker)
            {
                SetFileAttributesToNormal();

                if (File.Exists(this.DataModel.ProjectFile))
                {
                    try
                    {
                        File.Delete(this.DataModel.ProjectFile);
                    }
                    catch (Exception ex)
                    {
                        ErrorLogging.WriteToLog(ex);
                    }
                }

                TextWriter tw = new StreamWriter(this.DataModel.ProjectFile, false);

                foreach (CDProject project in Mp3ListagoViewModel.ProjectList)
                {
                    tw.WriteLine("[" + project.Name + "]");
                    tw.WriteLine("RootFolder=" + project.RootFolder);
                    tw.WriteLine("SourceFolder=" + project.SourceFolder);
                    tw.WriteLine("MediaType=" + project.MediaType);
                    // Each section is written in the order the readers expect, with MaxSize last
                    // since it closes a section.
                    tw.WriteLine("MaxSize=" + project.MaxSize.ToString());
                }

                tw.Close();
                SetFileAttributesToReadOnly();
            }
        }

        public void RewriteProjectsFileForDeletedProject()
        {
            List<string> newFileLines = new List<string>();

            foreach (CDProject project in Mp3ListagoViewModel.ProjectList)
            {
                // Every project whose name matches the selected one, ignoring case, is left out.
                if (string.Compare(Mp3ListagoViewModel.SelectedProject.Name.ToUpper(), project.Name.ToUpper()) != 0)
                {
                    newFileLines.Add("[" + project.Name + "]");
                    newFileLines.Add("RootFolder=" + project.RootFolder);
                    newFileLines.Add("SourceFolder=" + project.SourceFolder);
                    newFileLines.Add("MediaType=" + project.MediaType);
                    newFileLines.Add("MaxSize=" + project.MaxSize.ToString());
                }
            }
            WriteNewLinesToProjectFile(newFileLines, false);
        }
        
        public void WriteNewLinesToProjectFile(List<string> newLines, bool append)
        {
            lock (_projectFileLocker)
            {
                SetFileAttributesToNormal();

                // With append true the existing lines are kept and newLines are added after them,
                // so they must already form whole sections.
                if (!append && File.Exists(this.DataModel.ProjectFile))
                {
                    try
                    {
                        File.Delete(this.DataModel.ProjectFile);
                    }
                    catch (Exception ex)
                    {
                        ErrorLogging.WriteToLog(ex);
                    }
                }

                TextWriter tw = new StreamWriter(this.DataModel.ProjectFile, append);

                foreach (string line in newLines)
                {
                    tw.WriteLine(line);
                }
                tw.Close();
                SetFileAttributesToReadOnly();
            }
        }

        public string ReadGlobalSettingsFile()
        {
            string loadedProjectName = string.Empty;

            if (File.Exists(this.DataModel.SettingsFile))
            {
                try
                {
                    TextReader tr = new StreamReader(this.DataModel.SettingsFile);

                    // If the key appears more than once, the last value wins. A missing file or
                    // any read error gives an empty string.
                    while (tr.Peek() != -1)
                    {
                        string nextLine = tr.ReadLine();

                        if (nextLine.StartsWith("LastProjectUsed"))
                        {
                            string[] splitStringArray = nextLine.Split(new char[] { '=' }, 2);
                            loadedProjectName = splitStringArray[1].Trim();
                        }
                    }
                    tr.Close();
                }
                catch (Exception ex)
                {
                    ErrorLogging.WriteToLog(ex);
                    loadedProjectName = string.Empty;
                }
            }
            return loadedProjectName;
        }

        public void WriteGlobalSettingsFile()
        {
            lock (_settingsFileLocker)
            {
                // With no selected project the settings file is left untouched.
                if (Mp3ListagoViewModel.SelectedProject != null)
                {
                    try
                    {
                        SetFileAttributesToNormal();
                        TextWriter tw = new StreamWriter(this.DataModel.SettingsFile, false);
                        tw.WriteLine("LastProjectUsed=" + Mp3ListagoViewModel.SelectedProject.Name);
                        tw.Close();
                    }
                    catch (Exception ex)
                    {
                        ErrorLogging.WriteToLog(ex);
                    }
                    finally
                    {
                        // Read-only and hidden are restored even when the write fails.
                        SetFileAttributesToReadOnly();
                    }

                }    
            }
        }
   }
}
