/*
 * Static helpers for backslash-separated path strings: adding or stripping the trailing separator,
 * splitting off the last segment, trimming spaces around folder names, extracting the root, and
 * recursively copying a directory tree. The string helpers build on GetPathAsFile and
 * GetPathAsFolder, so they behave the same whether or not the input ends in a backslash. Only
 * CopyAllFiles touches the file system.
 */
using System;
using System.IO;

namespace MP3LisTaGo
{
    abstract class CPath
    {
        public static string GetPathAsFile(string strPath)
        {
            // TrimEnd removes every trailing backslash, so "C:\Music\\" becomes "C:\Music" and a
            // bare root "C:\" becomes "C:".
            return strPath.TrimEnd('\\');
        }

        public static string GetPathAsFolder(string strPath)
        {
            // The check ignores surrounding whitespace, but the original string is returned, so
            // "C:\Music\ " is kept as is rather than gaining a second backslash.
            if (strPath.Trim().EndsWith("\\"))
            {
                return strPath;
            }
            else
            {
                return strPath + "\\";
            }
        }

        /// <summary>
        /// Returns the parent and hands back the final segment through strFileName, e.g.
        /// "C:\Music\song.mp3" gives "C:\Music" and "song.mp3"; with no backslash it returns "" and
        /// the whole string is the name.
        /// </summary>
        public static string LopOffLastItem(string strPath, ref string strFileName)
        {
            string strPathAsFile = GetPathAsFile(strPath);
            int nBackSlashAt = strPathAsFile.LastIndexOf('\\');

            if (nBackSlashAt == -1)
            {
                strFileName = strPathAsFile;
                strPathAsFile = "";
            }
            else
            {
                strFileName = strPathAsFile.Substring(nBackSlashAt + 1);
                strPathAsFile = strPathAsFile.Substring(0, nBackSlashAt);
            }

            return strPathAsFile;
            
        }

        public static string LopOffLastItem(string strPath)
        {
            string strFileName = "";
            return LopOffLastItem(strPath, ref strFileName);
        }

        public static string TrimIllegalSpacesFromFolderNamesInPath(string strPath)
        {
            // "C:\ My Music \Rock\" splits into "C:", " My Music ", "Rock" and is rebuilt as
            // "C:\My Music\Rock\"; empty segments keep their separator, while all-space segments
            // are dropped.
            string[] aryFolders = GetPathAsFile(strPath).Split('\\');

            string strFolders = "";

            foreach (string aryFolder in aryFolders)
            {
                if (string.IsNullOrEmpty(aryFolder))
                {
                    strFolders = strFolders + "\\";
                    continue;
                }

                string strItemTemp = aryFolder.Trim();

                if (!string.IsNullOrEmpty(strItemTemp))
                {
                    strFolders = strFolders + strItemTemp + "\\";
                }

            }

            return strFolders;
        }

        public static string GetRoot(string strPath)
        {
            string strPathAsFolder = GetPathAsFile(strPath);
            string strRoot = "";
            // Starting at index 2 skips a drive letter and colon or a UNC prefix: "C:\Music\Rock"
            // yields "C:\", "\\server\share" yields "\\server\", and with no later backslash the
            // whole string gets one appended.
            int nBeginSearchAt = 2;

            nBeginSearchAt = strPathAsFolder.IndexOf('\\', nBeginSearchAt);

            if (nBeginSearchAt >= 0)
            {
                nBeginSearchAt++;
                strRoot = strPathAsFolder.Substring(0, nBeginSearchAt);
            }
            else
            {
                strRoot = strPathAsFolder;
            }

            return GetPathAsFolder(strRoot);
        }

        /// <summary>
        /// Mirrors source into target recursively, creating folders and overwriting same-named
        /// files; target must be non-empty because its last character is read.
        /// </summary>
        public static void CopyAllFiles(string source, string target)
        {
            // Trailing Separator?
            if (target[target.Length - 1] != Path.DirectorySeparatorChar)
                target += Path.DirectorySeparatorChar;

            // Does the folder exist?
            if (!Directory.Exists(target))
            {
                Directory.CreateDirectory(target);
            }

            // Get files
            string[] files = Directory.GetFileSystemEntries(source);

            foreach (string element in files)
            {
                // Sub directories
                if (Directory.Exists(element))
                    CopyAllFiles(element, target + Path.GetFileName(element));
                // Files in directory
                else
                    File.Copy(element, target + Path.GetFileName(element), true);
            }
        }
    }
}
