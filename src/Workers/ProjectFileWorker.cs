using System;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// The args for the result of checking the project file
    /// </summary>
    class ProjectFileArgs : EventArgs
    {
        /// <summary>
        /// A project's root folder is missing
        /// </summary>
        public bool _isProjectFolderMissing;

        /// <summary>
        /// A project's default source folder is missing
        /// </summary>
        public bool _isDefaultSourceFolderMissing;

        /// <summary>
        /// The project file must be rewritten
        /// </summary>
        public bool _isRewriteRequired;

        /// <summary>
        /// Projects whose default source folder is missing
        /// </summary>
        public string _projectsMissingDefaultSourceFolder;

        /// <summary>
        /// Projects whose root folder is missing
        /// </summary>
        public string _projectsMissingRootFolder;


        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectFileArgs(bool isProjectFolderMissing, bool isDefaultSourceFolderMissing, bool isRewriteRequired, string projectsMissingDefaultSourceFolder, string projectsMissingRootFolder)
        {
            // Argument order matters: the bools run root folder then default source folder, but
            // the strings run default source folder then root folder. A positional call can
            // therefore swap the two strings without any compile error.
            _isProjectFolderMissing = isProjectFolderMissing;
            _isDefaultSourceFolderMissing = isDefaultSourceFolderMissing;
            _isRewriteRequired = isRewriteRequired;
            _projectsMissingDefaultSourceFolder = projectsMissingDefaultSourceFolder;
            _projectsMissingRootFolder = projectsMissingRootFolder;
        }
    }
}
