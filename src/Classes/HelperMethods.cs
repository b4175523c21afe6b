using System;
using System.IO;
using System.Threading;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows;
using MP3ListagoWPF.Resources;
using MP3ListagoWPF.Views;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// The helper methods class contains static functions that are required in several places throughout 
    /// the application.
    /// </summary>
    class HelperMethods
    {
        /// <summary>
        /// Deletes a folder and waits until it no longer exists.
        /// </summary>
        /// <param name="folder">Folder to be deleted</param>
        /// <param name="recursive">Recursive - also delete all files and subfolders</param>
        public static void DeleteFolderAndWait(string folder, bool recursive)
        {
            // Directory.Delete can return while the folder is still pending removal, so this polls
            // every 100 ms until it is gone. There is no time limit.
            System.IO.Directory.Delete(folder, recursive);

            while (Directory.Exists(folder))
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Checks if a file is in use.  Used to check if the MP3 player has the file locked.
        /// </summary>
        /// <param name="file">File to be checked</param>
        /// <returns>True - file in use</returns>
        public static bool IsFileInUse(string file)
        {
            // File.OpenWrite opens or creates, so a missing file is created empty and reported as
            // not in use. Any exception, including access denied, counts as in use.
            try
            {
                FileStream fs = File.OpenWrite(file);
                fs.Close();
            }
            catch (Exception)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Loops through a folder to check if any of the files are in use, i.e. cannot be opened for writing.
        /// Causes of a lock: MP3 player using the playlist folder or Explorer preview using the folder.
        /// </summary>
        /// <param name="directoryToCheck">Directory to be checked</param>
        /// <returns>True - files in use</returns>
        public static bool AreAnyFilesInUse(string directoryToCheck)
        {
            // Checks only the top-level files, not subfolders, and stops at the first locked one
            // in name order. An empty folder returns false.
            List<String> files = new List<String>(Directory.GetFiles(directoryToCheck));

            if (files.Count > 0)
            {
                files.Sort();

                foreach (string file in files)
                {
                    try
                    {
                        FileStream fs = File.OpenWrite(file);
                        fs.Close();
                    }
                    catch (Exception)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Loops through a list of songs to check if any of the existing files are in use, i.e. cannot be opened for writing.
        /// Causes of a lock: MP3 player using the playlist folder or Explorer preview using the folder.
        /// </summary>
        /// <param name="songsToCheck">List of songs to check</param>
        /// <returns>True - files in use</returns>
        public static bool AreAnyFilesInUse(List<Song> songsToCheck)
        {
            // Songs whose file does not exist are skipped, so missing files never count as in use.
            // An empty list returns false.
            foreach (Song song in songsToCheck)
            {
                if (File.Exists(song.FullPath))
                {
                    try
                    {
                        FileStream fs = File.OpenWrite(song.FullPath);
                        fs.Close();
                    }
                    catch (Exception)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Checks whether a path has an MP3 file extension
        /// </summary>
        /// <param name="path">Path to check</param>
        /// <returns>True/false</returns>
        public static bool IsMp3FileExtension(string path)
        {
            string strOut = Path.GetExtension(path);

            // The match ignores case: "a.MP3" matches, "a.mp3.bak" does not.
            if (string.Compare(strOut.ToLower(), ".mp3") == 0)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Checks whether a path has an illegal character
        /// </summary>
        /// <param name="path">Path to check</param>
        /// <returns>True/false</returns>
        public static bool ContainsIllegalCharacters(string path)
        {
            // Backslash and colon are allowed because full paths contain them;
            // ContainsIllegalNameCharacters also rejects them for single names.
            if (path.IndexOfAny(new char[] { '/', ';', '*', '?', '"', '<', '>', '|' }) != -1)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Checks whether a project or playlist name has an illegal character, a backslash or a colon
        /// </summary>
        /// <param name="name">Name to check</param>
        /// <returns>True/false</returns>
        public static bool ContainsIllegalNameCharacters(string name)
        {
            return ContainsIllegalCharacters(name) || name.IndexOfAny(new char[] { '\\', ':' }) != -1;
        }


        /// <summary>
        /// Trims to remove any backwards slash at the end of the path.
        /// </summary>
        /// <param name="strPath">Path to check</param>
        /// <returns>Path minus last backslash</returns>
        public static string GetPathAsFile(string strPath)
        {
            // Removes every trailing backslash: "C:\Music\\" becomes "C:\Music".
            return strPath.TrimEnd('\\');
        }


        /// <summary>
        /// Returns a folder path with a backslash at the end.
        /// </summary>
        /// <param name="strPath">Path to check</param>
        /// <returns>Path with last backslash</returns>
        public static string GetPathAsFolder(string strPath)
        {
            // Trim only affects the test; the returned path keeps its whitespace. "C:\Music"
            // becomes "C:\Music\".
            if (strPath.Trim().EndsWith("\\"))
            {
                return strPath;
            }
            else
            {
                return strPath + @"\";
            }
        }


        /// <summary>
        /// Checks whether a path is a folder itself or lies within it.
        /// </summary>
        /// <param name="path">Path to check</param>
        /// <param name="folder">Folder</param>
        /// <returns>True/false</returns>
        public static bool IsPathWithinFolder(string path, string folder)
        {
            // Both sides get a trailing backslash so "C:\Music2" is not treated as inside
            // "C:\Music". The match ignores case, and a folder counts as within itself.
            return GetPathAsFolder(path).ToLower().StartsWith(GetPathAsFolder(folder).ToLower());
        }


        /// <summary>
        /// Removes the file name or last folder from the end of a path, and passes back the removed section.
        /// </summary>
        /// <param name="strPath">Path to process</param>
        /// <param name="strFileName">Removed section of the path</param>
        /// <returns>Remaining path</returns>
        public static string LopOffLastItemInPath(string strPath, out string strFileName)
        {
            // Trailing backslashes are dropped first, so "C:\Music\Rock\" returns "C:\Music" with
            // strFileName "Rock". A path with no backslash returns an empty string and the whole
            // path as the name.
            string path = GetPathAsFile(strPath);

            int i = path.LastIndexOf('\\');

            if (i == -1)
            {
                strFileName = path;
                path = string.Empty;
            }
            else
            {
                strFileName = path.Substring(i + 1);
                path = path.Substring(0, i);
            }

            return path;
        }


        /// <summary>
        /// Removes the file name or last folder from the end of a path.
        /// </summary>
        /// <param name="strPath">Path to process</param>
        /// <returns>Remaining path</returns>
        public static string LopOffLastItemInPath(string strPath)
        {
            string fileName = string.Empty;
            return LopOffLastItemInPath(strPath, out fileName);
        }


        /// <summary>
        /// Recursive copying of all files and subfolders to a directory
        /// </summary>
        /// <param name="source">Source directory</param>
        /// <param name="target">Target directory</param>
        public static void CopyAllFiles(string source, string target)
        {
            // target must not be empty; an empty string throws IndexOutOfRangeException here.
            if (target[target.Length - 1] != Path.DirectorySeparatorChar)
            {
                target += Path.DirectorySeparatorChar; // Add end slash if it's not there
            }

            if (!Directory.Exists(target))
            {
                Directory.CreateDirectory(target);
            }

            string[] fileSystemEntries = Directory.GetFileSystemEntries(source);

            foreach (string file in fileSystemEntries)
            {
                if (Directory.Exists(file))
                {
                    CopyAllFiles(file, target + Path.GetFileName(file));
                }
                else
                {
                    // The third argument overwrites any existing file of the same name in the
                    // target.
                    File.Copy(file, target + Path.GetFileName(file), true); // 2nd par is new file name
                }
            }
        }
    }
}
