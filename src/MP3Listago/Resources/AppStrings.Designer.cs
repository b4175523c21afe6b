namespace MP3LisTaGo.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MP3LisTaGo.Resources.AppStrings", typeof(AppStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BrowseM3UFileMessage {
            get {
                return ResourceManager.GetString("BrowseM3UFileMessage", resourceCulture);
            }
        }
        
        internal static string BrowseSourceMessage {
            get {
                return ResourceManager.GetString("BrowseSourceMessage", resourceCulture);
            }
        }
        
        internal static string ChooseDefaultSourceFolderMessage {
            get {
                return ResourceManager.GetString("ChooseDefaultSourceFolderMessage", resourceCulture);
            }
        }
        
        internal static string ChooseProjectFolderMessage {
            get {
                return ResourceManager.GetString("ChooseProjectFolderMessage", resourceCulture);
            }
        }
        
        internal static string CopyingSongs {
            get {
                return ResourceManager.GetString("CopyingSongs", resourceCulture);
            }
        }
        
        internal static string CurrentProjectSizeMessage {
            get {
                return ResourceManager.GetString("CurrentProjectSizeMessage", resourceCulture);
            }
        }
        
        internal static string DeletePlaylistConfirmation {
            get {
                return ResourceManager.GetString("DeletePlaylistConfirmation", resourceCulture);
            }
        }
        
        internal static string DeleteProjectConfirmation {
            get {
                return ResourceManager.GetString("DeleteProjectConfirmation", resourceCulture);
            }
        }
        
        internal static string ErrorCantChangeCDType {
            get {
                return ResourceManager.GetString("ErrorCantChangeCDType", resourceCulture);
            }
        }
        
        internal static string ErrorChooseDefaultSongFolder {
            get {
                return ResourceManager.GetString("ErrorChooseDefaultSongFolder", resourceCulture);
            }
        }
        
        internal static string ErrorCopyingFilesToDestination {
            get {
                return ResourceManager.GetString("ErrorCopyingFilesToDestination", resourceCulture);
            }
        }
        
        internal static string ErrorCreatePlaylistFolderFailed {
            get {
                return ResourceManager.GetString("ErrorCreatePlaylistFolderFailed", resourceCulture);
            }
        }
        
        internal static string ErrorCreatingTempM3UFile {
            get {
                return ResourceManager.GetString("ErrorCreatingTempM3UFile", resourceCulture);
            }
        }
        
        internal static string ErrorDefaultSourceFolderMissing {
            get {
                return ResourceManager.GetString("ErrorDefaultSourceFolderMissing", resourceCulture);
            }
        }
        
        internal static string ErrorDestinationPlaylistFilesInUse {
            get {
                return ResourceManager.GetString("ErrorDestinationPlaylistFilesInUse", resourceCulture);
            }
        }
        
        internal static string ErrorDidNotChooseDefaultSongFolder {
            get {
                return ResourceManager.GetString("ErrorDidNotChooseDefaultSongFolder", resourceCulture);
            }
        }
        
        internal static string ErrorDiscLimitExceeded {
            get {
                return ResourceManager.GetString("ErrorDiscLimitExceeded", resourceCulture);
            }
        }
        
        internal static string ErrorDuplicatesNotCopying {
            get {
                return ResourceManager.GetString("ErrorDuplicatesNotCopying", resourceCulture);
            }
        }
        
        internal static string ErrorInvalidChars {
            get {
                return ResourceManager.GetString("ErrorInvalidChars", resourceCulture);
            }
        }
        
        internal static string ErrorInvalidM3UFile {
            get {
                return ResourceManager.GetString("ErrorInvalidM3UFile", resourceCulture);
            }
        }
        
        internal static string ErrorInvalidPlaylistName {
            get {
                return ResourceManager.GetString("ErrorInvalidPlaylistName", resourceCulture);
            }
        }
        
        internal static string ErrorInvalidProjectName {
            get {
                return ResourceManager.GetString("ErrorInvalidProjectName", resourceCulture);
            }
        }
        
        internal static string ErrorM3UFromAnotherProject {
            get {
                return ResourceManager.GetString("ErrorM3UFromAnotherProject", resourceCulture);
            }
        }
        
        internal static string ErrorMediaChangeToOther {
            get {
                return ResourceManager.GetString("ErrorMediaChangeToOther", resourceCulture);
            }
        }
        
        internal static string ErrorMustCreatePlaylist {
            get {
                return ResourceManager.GetString("ErrorMustCreatePlaylist", resourceCulture);
            }
        }
        
        internal static string ErrorMustEnterEmail {
            get {
                return ResourceManager.GetString("ErrorMustEnterEmail", resourceCulture);
            }
        }
        
        internal static string ErrorNoDefaultEmailClient {
            get {
                return ResourceManager.GetString("ErrorNoDefaultEmailClient", resourceCulture);
            }
        }
        
        internal static string ErrorNoDefaultEmailClientTellAFriend {
            get {
                return ResourceManager.GetString("ErrorNoDefaultEmailClientTellAFriend", resourceCulture);
            }
        }
        
        internal static string ErrorNoMP3Selected {
            get {
                return ResourceManager.GetString("ErrorNoMP3Selected", resourceCulture);
            }
        }
        
        internal static string ErrorNoProjectSelected {
            get {
                return ResourceManager.GetString("ErrorNoProjectSelected", resourceCulture);
            }
        }
        
        internal static string ErrorNoSongsSelected {
            get {
                return ResourceManager.GetString("ErrorNoSongsSelected", resourceCulture);
            }
        }
        
        internal static string ErrorNothingSelectedToMove {
            get {
                return ResourceManager.GetString("ErrorNothingSelectedToMove", resourceCulture);
            }
        }
        
        internal static string ErrorNothingSelectedToRemove {
            get {
                return ResourceManager.GetString("ErrorNothingSelectedToRemove", resourceCulture);
            }
        }
        
        internal static string ErrorPlaylistAlreadyExists {
            get {
                return ResourceManager.GetString("ErrorPlaylistAlreadyExists", resourceCulture);
            }
        }
        
        internal static string ErrorPlaylistEmptyNoEdit {
            get {
                return ResourceManager.GetString("ErrorPlaylistEmptyNoEdit", resourceCulture);
            }
        }
        
        internal static string ErrorPlaylistEmptyNoPlay {
            get {
                return ResourceManager.GetString("ErrorPlaylistEmptyNoPlay", resourceCulture);
            }
        }
        
        internal static string ErrorPlaylistFolderNotFound {
            get {
                return ResourceManager.GetString("ErrorPlaylistFolderNotFound", resourceCulture);
            }
        }
        
        internal static string ErrorPlaylistFoldersRemoved {
            get {
                return ResourceManager.GetString("ErrorPlaylistFoldersRemoved", resourceCulture);
            }
        }
        
        internal static string ErrorPlaylistInvalidChars {
            get {
                return ResourceManager.GetString("ErrorPlaylistInvalidChars", resourceCulture);
            }
        }
        
        internal static string ErrorPlaylistSongsInUse {
            get {
                return ResourceManager.GetString("ErrorPlaylistSongsInUse", resourceCulture);
            }
        }
        
        internal static string ErrorProblemCreatingProject {
            get {
                return ResourceManager.GetString("ErrorProblemCreatingProject", resourceCulture);
            }
        }
        
        internal static string ErrorProblemSavingPlaylistChanges {
            get {
                return ResourceManager.GetString("ErrorProblemSavingPlaylistChanges", resourceCulture);
            }
        }
        
        internal static string ErrorProblemWritingProjectsFile {
            get {
                return ResourceManager.GetString("ErrorProblemWritingProjectsFile", resourceCulture);
            }
        }
        
        internal static string ErrorProjectFolderExistsNotEmpty {
            get {
                return ResourceManager.GetString("ErrorProjectFolderExistsNotEmpty", resourceCulture);
            }
        }
        
        internal static string ErrorProjectInvalidChars {
            get {
                return ResourceManager.GetString("ErrorProjectInvalidChars", resourceCulture);
            }
        }
        
        internal static string ErrorProjectNameAlreadyExists {
            get {
                return ResourceManager.GetString("ErrorProjectNameAlreadyExists", resourceCulture);
            }
        }
        
        internal static string ErrorProjectsWillBeRemoved {
            get {
                return ResourceManager.GetString("ErrorProjectsWillBeRemoved", resourceCulture);
            }
        }
        
        internal static string ErrorReadingM3UFile {
            get {
                return ResourceManager.GetString("ErrorReadingM3UFile", resourceCulture);
            }
        }
        
        internal static string ErrorReadingProjectsFile {
            get {
                return ResourceManager.GetString("ErrorReadingProjectsFile", resourceCulture);
            }
        }
        
        internal static string ErrorRemovingProjectFolder {
            get {
                return ResourceManager.GetString("ErrorRemovingProjectFolder", resourceCulture);
            }
        }
        
        internal static string ErrorRenamingDestinationFiles {
            get {
                return ResourceManager.GetString("ErrorRenamingDestinationFiles", resourceCulture);
            }
        }
        
        internal static string ErrorScreenResolutionTooLow {
            get {
                return ResourceManager.GetString("ErrorScreenResolutionTooLow", resourceCulture);
            }
        }
        
        internal static string ErrorSourceFolderWithinProject {
            get {
                return ResourceManager.GetString("ErrorSourceFolderWithinProject", resourceCulture);
            }
        }
        
        internal static string ErrorTrackMustBeNumeric {
            get {
                return ResourceManager.GetString("ErrorTrackMustBeNumeric", resourceCulture);
            }
        }
        
        internal static string ErrorUnableToLaunchDefaultBrowser {
            get {
                return ResourceManager.GetString("ErrorUnableToLaunchDefaultBrowser", resourceCulture);
            }
        }
        
        internal static string ErrorUnableToLaunchDefaultMP3Player {
            get {
                return ResourceManager.GetString("ErrorUnableToLaunchDefaultMP3Player", resourceCulture);
            }
        }
        
        internal static string ErrorUnableToLaunchExplorer {
            get {
                return ResourceManager.GetString("ErrorUnableToLaunchExplorer", resourceCulture);
            }
        }
        
        internal static string ErrorUnableToLaunchHelpFile {
            get {
                return ResourceManager.GetString("ErrorUnableToLaunchHelpFile", resourceCulture);
            }
        }
        
        internal static string ErrorUnableToRemovePlaylist {
            get {
                return ResourceManager.GetString("ErrorUnableToRemovePlaylist", resourceCulture);
            }
        }
        
        internal static string ErrorUserCancelledTransfer {
            get {
                return ResourceManager.GetString("ErrorUserCancelledTransfer", resourceCulture);
            }
        }
        
        internal static string ErrorWriteID3TagsFailed {
            get {
                return ResourceManager.GetString("ErrorWriteID3TagsFailed", resourceCulture);
            }
        }
        
        internal static string ErrorWriteID3TagsSongInUse {
            get {
                return ResourceManager.GetString("ErrorWriteID3TagsSongInUse", resourceCulture);
            }
        }
        
        internal static string ErrorWriteID3TagsSuccessful {
            get {
                return ResourceManager.GetString("ErrorWriteID3TagsSuccessful", resourceCulture);
            }
        }
        
        internal static string ErrorYearMustBeNumeric {
            get {
                return ResourceManager.GetString("ErrorYearMustBeNumeric", resourceCulture);
            }
        }
        
        internal static string FrmCrPl_buttonCancel {
            get {
                return ResourceManager.GetString("FrmCrPl_buttonCancel", resourceCulture);
            }
        }
        
        internal static string FrmCrPl_buttonCancelTT {
            get {
                return ResourceManager.GetString("FrmCrPl_buttonCancelTT", resourceCulture);
            }
        }
        
        internal static string FrmCrPl_buttonSavePlaylistFolder {
            get {
                return ResourceManager.GetString("FrmCrPl_buttonSavePlaylistFolder", resourceCulture);
            }
        }
        
        internal static string FrmCrPl_buttonSavePlaylistFolderTT {
            get {
                return ResourceManager.GetString("FrmCrPl_buttonSavePlaylistFolderTT", resourceCulture);
            }
        }
        
        internal static string FrmCrPl_DialogTitle {
            get {
                return ResourceManager.GetString("FrmCrPl_DialogTitle", resourceCulture);
            }
        }
        
        internal static string FrmCrPl_labelFolderName {
            get {
                return ResourceManager.GetString("FrmCrPl_labelFolderName", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_buttonBrowseSource {
            get {
                return ResourceManager.GetString("FrmCrPr_buttonBrowseSource", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_buttonBrowseSourceTT {
            get {
                return ResourceManager.GetString("FrmCrPr_buttonBrowseSourceTT", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_buttonCancel {
            get {
                return ResourceManager.GetString("FrmCrPr_buttonCancel", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_buttonCancelTT {
            get {
                return ResourceManager.GetString("FrmCrPr_buttonCancelTT", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_buttonSave {
            get {
                return ResourceManager.GetString("FrmCrPr_buttonSave", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_buttonSaveTT {
            get {
                return ResourceManager.GetString("FrmCrPr_buttonSaveTT", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_DialogTitle {
            get {
                return ResourceManager.GetString("FrmCrPr_DialogTitle", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_labelChooseSource {
            get {
                return ResourceManager.GetString("FrmCrPr_labelChooseSource", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_labelDestinationExplanation {
            get {
                return ResourceManager.GetString("FrmCrPr_labelDestinationExplanation", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_labelMediaType {
            get {
                return ResourceManager.GetString("FrmCrPr_labelMediaType", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_labelName {
            get {
                return ResourceManager.GetString("FrmCrPr_labelName", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_radioButtonCD {
            get {
                return ResourceManager.GetString("FrmCrPr_radioButtonCD", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_radioButtonDVD {
            get {
                return ResourceManager.GetString("FrmCrPr_radioButtonDVD", resourceCulture);
            }
        }
        
        internal static string FrmCrPr_radioButtonOther {
            get {
                return ResourceManager.GetString("FrmCrPr_radioButtonOther", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonCancel {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonCancel", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonCancelTT {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonCancelTT", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonCopyToV1 {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonCopyToV1", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonCopyToV1TT {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonCopyToV1TT", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonCopyToV2 {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonCopyToV2", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonCopyToV2TT {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonCopyToV2TT", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonMoveDown {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonMoveDown", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonMoveDownTT {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonMoveDownTT", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonMoveUp {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonMoveUp", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonMoveUpTT {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonMoveUpTT", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonRemove {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonRemove", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonRemoveTT {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonRemoveTT", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonSavePlaylist {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonSavePlaylist", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonSavePlaylistTT {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonSavePlaylistTT", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonWriteID3Tags {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonWriteID3Tags", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_buttonWriteID3TagsTT {
            get {
                return ResourceManager.GetString("FrmEdPl_buttonWriteID3TagsTT", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_checkBoxSelect {
            get {
                return ResourceManager.GetString("FrmEdPl_checkBoxSelect", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_checkBoxSelectTT {
            get {
                return ResourceManager.GetString("FrmEdPl_checkBoxSelectTT", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_DialogTitle {
            get {
                return ResourceManager.GetString("FrmEdPl_DialogTitle", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelAlbum {
            get {
                return ResourceManager.GetString("FrmEdPl_labelAlbum", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelArtist {
            get {
                return ResourceManager.GetString("FrmEdPl_labelArtist", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelComment {
            get {
                return ResourceManager.GetString("FrmEdPl_labelComment", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelExplanation {
            get {
                return ResourceManager.GetString("FrmEdPl_labelExplanation", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelGenre {
            get {
                return ResourceManager.GetString("FrmEdPl_labelGenre", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelID3Explanation {
            get {
                return ResourceManager.GetString("FrmEdPl_labelID3Explanation", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelID3Heading {
            get {
                return ResourceManager.GetString("FrmEdPl_labelID3Heading", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelID3V1Heading {
            get {
                return ResourceManager.GetString("FrmEdPl_labelID3V1Heading", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelID3V2Heading {
            get {
                return ResourceManager.GetString("FrmEdPl_labelID3V2Heading", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelPlaylist {
            get {
                return ResourceManager.GetString("FrmEdPl_labelPlaylist", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelSongTitle {
            get {
                return ResourceManager.GetString("FrmEdPl_labelSongTitle", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelTrackNumber {
            get {
                return ResourceManager.GetString("FrmEdPl_labelTrackNumber", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_labelYear {
            get {
                return ResourceManager.GetString("FrmEdPl_labelYear", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_linkLabelKeyboard {
            get {
                return ResourceManager.GetString("FrmEdPl_linkLabelKeyboard", resourceCulture);
            }
        }
        
        internal static string FrmEdPl_listBoxPlaylistTT {
            get {
                return ResourceManager.GetString("FrmEdPl_listBoxPlaylistTT", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_buttonBrowseSource {
            get {
                return ResourceManager.GetString("FrmEdPr_buttonBrowseSource", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_buttonBrowseSourceTT {
            get {
                return ResourceManager.GetString("FrmEdPr_buttonBrowseSourceTT", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_buttonCancel {
            get {
                return ResourceManager.GetString("FrmEdPr_buttonCancel", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_buttonCancelTT {
            get {
                return ResourceManager.GetString("FrmEdPr_buttonCancelTT", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_buttonSave {
            get {
                return ResourceManager.GetString("FrmEdPr_buttonSave", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_buttonSaveTT {
            get {
                return ResourceManager.GetString("FrmEdPr_buttonSaveTT", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_DialogTitle {
            get {
                return ResourceManager.GetString("FrmEdPr_DialogTitle", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_labelChooseSource {
            get {
                return ResourceManager.GetString("FrmEdPr_labelChooseSource", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_labelMediaType {
            get {
                return ResourceManager.GetString("FrmEdPr_labelMediaType", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_labelProject {
            get {
                return ResourceManager.GetString("FrmEdPr_labelProject", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_radioButtonCD {
            get {
                return ResourceManager.GetString("FrmEdPr_radioButtonCD", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_radioButtonDVD {
            get {
                return ResourceManager.GetString("FrmEdPr_radioButtonDVD", resourceCulture);
            }
        }
        
        internal static string FrmEdPr_radioButtonOther {
            get {
                return ResourceManager.GetString("FrmEdPr_radioButtonOther", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonBrowseSource {
            get {
                return ResourceManager.GetString("FrmMain_buttonBrowseSource", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonBrowseSourceTT {
            get {
                return ResourceManager.GetString("FrmMain_buttonBrowseSourceTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonCancelTransfer {
            get {
                return ResourceManager.GetString("FrmMain_buttonCancelTransfer", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonCancelTransferTT {
            get {
                return ResourceManager.GetString("FrmMain_buttonCancelTransferTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonCreatePlaylist {
            get {
                return ResourceManager.GetString("FrmMain_buttonCreatePlaylist", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonCreatePlaylistTT {
            get {
                return ResourceManager.GetString("FrmMain_buttonCreatePlaylistTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonDeletePlaylist {
            get {
                return ResourceManager.GetString("FrmMain_buttonDeletePlaylist", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonDeletePlaylistTT {
            get {
                return ResourceManager.GetString("FrmMain_buttonDeletePlaylistTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonEditPlaylist {
            get {
                return ResourceManager.GetString("FrmMain_buttonEditPlaylist", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonEditPlaylistTT {
            get {
                return ResourceManager.GetString("FrmMain_buttonEditPlaylistTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonImportM3U {
            get {
                return ResourceManager.GetString("FrmMain_buttonImportM3U", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonImportM3UTT {
            get {
                return ResourceManager.GetString("FrmMain_buttonImportM3UTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonPlayPlaylist {
            get {
                return ResourceManager.GetString("FrmMain_buttonPlayPlaylist", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonPlayPlaylistTT {
            get {
                return ResourceManager.GetString("FrmMain_buttonPlayPlaylistTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonUpdate {
            get {
                return ResourceManager.GetString("FrmMain_buttonUpdate", resourceCulture);
            }
        }
        
        internal static string FrmMain_buttonUpdateTT {
            get {
                return ResourceManager.GetString("FrmMain_buttonUpdateTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_checkBoxSelect {
            get {
                return ResourceManager.GetString("FrmMain_checkBoxSelect", resourceCulture);
            }
        }
        
        internal static string FrmMain_checkBoxSelectTT {
            get {
                return ResourceManager.GetString("FrmMain_checkBoxSelectTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_DialogTitle {
            get {
                return ResourceManager.GetString("FrmMain_DialogTitle", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelChooseSource {
            get {
                return ResourceManager.GetString("FrmMain_labelChooseSource", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelClickToPlaySong {
            get {
                return ResourceManager.GetString("FrmMain_labelClickToPlaySong", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelCopying {
            get {
                return ResourceManager.GetString("FrmMain_labelCopying", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelCreatePlaylists {
            get {
                return ResourceManager.GetString("FrmMain_labelCreatePlaylists", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelDone {
            get {
                return ResourceManager.GetString("FrmMain_labelDone", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelDoneUserCancelled {
            get {
                return ResourceManager.GetString("FrmMain_labelDoneUserCancelled", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelDoneWithErrors {
            get {
                return ResourceManager.GetString("FrmMain_labelDoneWithErrors", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelDragDrop {
            get {
                return ResourceManager.GetString("FrmMain_labelDragDrop", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelInsertSongs {
            get {
                return ResourceManager.GetString("FrmMain_labelInsertSongs", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelMP3DiscOrganizer {
            get {
                return ResourceManager.GetString("FrmMain_labelMP3DiscOrganizer", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelNoPlaylists {
            get {
                return ResourceManager.GetString("FrmMain_labelNoPlaylists", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelNumber1 {
            get {
                return ResourceManager.GetString("FrmMain_labelNumber1", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelNumber2 {
            get {
                return ResourceManager.GetString("FrmMain_labelNumber2", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelNumber3 {
            get {
                return ResourceManager.GetString("FrmMain_labelNumber3", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelNumber4 {
            get {
                return ResourceManager.GetString("FrmMain_labelNumber4", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelNumber5 {
            get {
                return ResourceManager.GetString("FrmMain_labelNumber5", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelNumber6 {
            get {
                return ResourceManager.GetString("FrmMain_labelNumber6", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelOR2 {
            get {
                return ResourceManager.GetString("FrmMain_labelOR2", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelProjectType {
            get {
                return ResourceManager.GetString("FrmMain_labelProjectType", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelSelectPlaylist {
            get {
                return ResourceManager.GetString("FrmMain_labelSelectPlaylist", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelSelectProject {
            get {
                return ResourceManager.GetString("FrmMain_labelSelectProject", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelSource {
            get {
                return ResourceManager.GetString("FrmMain_labelSource", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelStartProject {
            get {
                return ResourceManager.GetString("FrmMain_labelStartProject", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelTotalSize {
            get {
                return ResourceManager.GetString("FrmMain_labelTotalSize", resourceCulture);
            }
        }
        
        internal static string FrmMain_labelUpdate {
            get {
                return ResourceManager.GetString("FrmMain_labelUpdate", resourceCulture);
            }
        }
        
        internal static string FrmMain_linkLabelKeyboard {
            get {
                return ResourceManager.GetString("FrmMain_linkLabelKeyboard", resourceCulture);
            }
        }
        
        internal static string FrmMain_linkLabelViewProjectContents {
            get {
                return ResourceManager.GetString("FrmMain_linkLabelViewProjectContents", resourceCulture);
            }
        }
        
        internal static string FrmMain_listBoxDestinationTT {
            get {
                return ResourceManager.GetString("FrmMain_listBoxDestinationTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_listBoxSourceTT {
            get {
                return ResourceManager.GetString("FrmMain_listBoxSourceTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuAboutMP3DiscOrganizer {
            get {
                return ResourceManager.GetString("FrmMain_MenuAboutMP3DiscOrganizer", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuCreateM3UPlaylistsForCurrentlySelectedProject {
            get {
                return ResourceManager.GetString("FrmMain_MenuCreateM3UPlaylistsForCurrentlySelectedProject", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuCreateNewProject {
            get {
                return ResourceManager.GetString("FrmMain_MenuCreateNewProject", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuDeleteCurrentlySelectedProject {
            get {
                return ResourceManager.GetString("FrmMain_MenuDeleteCurrentlySelectedProject", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuEditCurrentProject {
            get {
                return ResourceManager.GetString("FrmMain_MenuEditCurrentProject", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuEmailYourComments {
            get {
                return ResourceManager.GetString("FrmMain_MenuEmailYourComments", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuFeedback {
            get {
                return ResourceManager.GetString("FrmMain_MenuFeedback", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuHelp {
            get {
                return ResourceManager.GetString("FrmMain_MenuHelp", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuLaunchHTMLHelpFile {
            get {
                return ResourceManager.GetString("FrmMain_MenuLaunchHTMLHelpFile", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuProjectOptions {
            get {
                return ResourceManager.GetString("FrmMain_MenuProjectOptions", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuTellAFriend {
            get {
                return ResourceManager.GetString("FrmMain_MenuTellAFriend", resourceCulture);
            }
        }
        
        internal static string FrmMain_MenuViewAllProjectFolders {
            get {
                return ResourceManager.GetString("FrmMain_MenuViewAllProjectFolders", resourceCulture);
            }
        }
        
        internal static string FrmMain_radioButtonAddSongsToBottom {
            get {
                return ResourceManager.GetString("FrmMain_radioButtonAddSongsToBottom", resourceCulture);
            }
        }
        
        internal static string FrmMain_radioButtonAddSongsToBottomTT {
            get {
                return ResourceManager.GetString("FrmMain_radioButtonAddSongsToBottomTT", resourceCulture);
            }
        }
        
        internal static string FrmMain_radioButtonAddSongsToTop {
            get {
                return ResourceManager.GetString("FrmMain_radioButtonAddSongsToTop", resourceCulture);
            }
        }
        
        internal static string FrmMain_radioButtonAddSongsToTopTT {
            get {
                return ResourceManager.GetString("FrmMain_radioButtonAddSongsToTopTT", resourceCulture);
            }
        }
        
        internal static string GeneratingM3U {
            get {
                return ResourceManager.GetString("GeneratingM3U", resourceCulture);
            }
        }
        
        internal static string GeneratingTempPlaylist {
            get {
                return ResourceManager.GetString("GeneratingTempPlaylist", resourceCulture);
            }
        }
        
        internal static string GeneratingTempPlaylistCancelled {
            get {
                return ResourceManager.GetString("GeneratingTempPlaylistCancelled", resourceCulture);
            }
        }
        
        internal static string KeyboardShortcutsMessage {
            get {
                return ResourceManager.GetString("KeyboardShortcutsMessage", resourceCulture);
            }
        }
        
        internal static string M3UCreatedAtRootMessage {
            get {
                return ResourceManager.GetString("M3UCreatedAtRootMessage", resourceCulture);
            }
        }
        
        internal static string M3UErrorNoSongs {
            get {
                return ResourceManager.GetString("M3UErrorNoSongs", resourceCulture);
            }
        }
        
        internal static string M3UErrorProblemCreating {
            get {
                return ResourceManager.GetString("M3UErrorProblemCreating", resourceCulture);
            }
        }
        
        internal static string M3UErrorUserCancelled {
            get {
                return ResourceManager.GetString("M3UErrorUserCancelled", resourceCulture);
            }
        }
        
        internal static string MediaTypeCD {
            get {
                return ResourceManager.GetString("MediaTypeCD", resourceCulture);
            }
        }
        
        internal static string MediaTypeDVD {
            get {
                return ResourceManager.GetString("MediaTypeDVD", resourceCulture);
            }
        }
        
        internal static string MediaTypeOther {
            get {
                return ResourceManager.GetString("MediaTypeOther", resourceCulture);
            }
        }
        
        internal static string MsgBoxButtonCancel {
            get {
                return ResourceManager.GetString("MsgBoxButtonCancel", resourceCulture);
            }
        }
        
        internal static string MsgBoxButtonClose {
            get {
                return ResourceManager.GetString("MsgBoxButtonClose", resourceCulture);
            }
        }
        
        internal static string MsgBoxButtonNo {
            get {
                return ResourceManager.GetString("MsgBoxButtonNo", resourceCulture);
            }
        }
        
        internal static string MsgBoxButtonOK {
            get {
                return ResourceManager.GetString("MsgBoxButtonOK", resourceCulture);
            }
        }
        
        internal static string MsgBoxButtonYes {
            get {
                return ResourceManager.GetString("MsgBoxButtonYes", resourceCulture);
            }
        }
        
        internal static string MsgBoxClose_DialogTitle {
            get {
                return ResourceManager.GetString("MsgBoxClose_DialogTitle", resourceCulture);
            }
        }
        
        internal static string MsgBoxError_DialogTitle {
            get {
                return ResourceManager.GetString("MsgBoxError_DialogTitle", resourceCulture);
            }
        }
        
        internal static string MsgBoxError_labelMessage {
            get {
                return ResourceManager.GetString("MsgBoxError_labelMessage", resourceCulture);
            }
        }
        
        internal static string MsgBoxTellAFriend_buttonGo {
            get {
                return ResourceManager.GetString("MsgBoxTellAFriend_buttonGo", resourceCulture);
            }
        }
        
        internal static string MsgBoxTellAFriend_DialogTitle {
            get {
                return ResourceManager.GetString("MsgBoxTellAFriend_DialogTitle", resourceCulture);
            }
        }
        
        internal static string MsgBoxTellAFriend_labelEmailExplanation {
            get {
                return ResourceManager.GetString("MsgBoxTellAFriend_labelEmailExplanation", resourceCulture);
            }
        }
        
        internal static string MsgBoxTellAFriend_labelEnterEmailAddress {
            get {
                return ResourceManager.GetString("MsgBoxTellAFriend_labelEnterEmailAddress", resourceCulture);
            }
        }
        
        internal static string MsgBoxYesNoCancel_buttonRemoveAll_Click {
            get {
                return ResourceManager.GetString("MsgBoxYesNoCancel_buttonRemoveAll_Click", resourceCulture);
            }
        }
        
        internal static string MsgBoxYesNoCancel_buttonRemoveFromListOnly {
            get {
                return ResourceManager.GetString("MsgBoxYesNoCancel_buttonRemoveFromListOnly", resourceCulture);
            }
        }
        
        internal static string PleaseReadWhyICreated {
            get {
                return ResourceManager.GetString("PleaseReadWhyICreated", resourceCulture);
            }
        }
        
        internal static string TellAFriendText {
            get {
                return ResourceManager.GetString("TellAFriendText", resourceCulture);
            }
        }
        
        internal static string TitleDeletePlaylistConfirmation {
            get {
                return ResourceManager.GetString("TitleDeletePlaylistConfirmation", resourceCulture);
            }
        }
        
        internal static string TitleDeleteProjectConfirmation {
            get {
                return ResourceManager.GetString("TitleDeleteProjectConfirmation", resourceCulture);
            }
        }
        
        internal static string TitleDiscLimitExceeded {
            get {
                return ResourceManager.GetString("TitleDiscLimitExceeded", resourceCulture);
            }
        }
        
        internal static string TitleDuplicatesFound {
            get {
                return ResourceManager.GetString("TitleDuplicatesFound", resourceCulture);
            }
        }
        
        internal static string TitleEmailProblem {
            get {
                return ResourceManager.GetString("TitleEmailProblem", resourceCulture);
            }
        }
        
        internal static string TitleErrorCopyingFiles {
            get {
                return ResourceManager.GetString("TitleErrorCopyingFiles", resourceCulture);
            }
        }
        
        internal static string TitleErrorCreatingM3U {
            get {
                return ResourceManager.GetString("TitleErrorCreatingM3U", resourceCulture);
            }
        }
        
        internal static string TitleErrorCreatingPlaylist {
            get {
                return ResourceManager.GetString("TitleErrorCreatingPlaylist", resourceCulture);
            }
        }
        
        internal static string TitleErrorCreatingProject {
            get {
                return ResourceManager.GetString("TitleErrorCreatingProject", resourceCulture);
            }
        }
        
        internal static string TitleErrorInitializing {
            get {
                return ResourceManager.GetString("TitleErrorInitializing", resourceCulture);
            }
        }
        
        internal static string TitleErrorInitializingProjects {
            get {
                return ResourceManager.GetString("TitleErrorInitializingProjects", resourceCulture);
            }
        }
        
        internal static string TitleErrorLaunchingExplorer {
            get {
                return ResourceManager.GetString("TitleErrorLaunchingExplorer", resourceCulture);
            }
        }
        
        internal static string TitleErrorMovingSongs {
            get {
                return ResourceManager.GetString("TitleErrorMovingSongs", resourceCulture);
            }
        }
        
        internal static string TitleErrorRemovingPlaylist {
            get {
                return ResourceManager.GetString("TitleErrorRemovingPlaylist", resourceCulture);
            }
        }
        
        internal static string TitleErrorRemovingProjectFolder {
            get {
                return ResourceManager.GetString("TitleErrorRemovingProjectFolder", resourceCulture);
            }
        }
        
        internal static string TitleErrorRemovingSongs {
            get {
                return ResourceManager.GetString("TitleErrorRemovingSongs", resourceCulture);
            }
        }
        
        internal static string TitleErrorRenamingFiles {
            get {
                return ResourceManager.GetString("TitleErrorRenamingFiles", resourceCulture);
            }
        }
        
        internal static string TitleErrorSavingPlaylist {
            get {
                return ResourceManager.GetString("TitleErrorSavingPlaylist", resourceCulture);
            }
        }
        
        internal static string TitleErrorSavingProject {
            get {
                return ResourceManager.GetString("TitleErrorSavingProject", resourceCulture);
            }
        }
        
        internal static string TitleErrorSavingSettings {
            get {
                return ResourceManager.GetString("TitleErrorSavingSettings", resourceCulture);
            }
        }
        
        internal static string TitleErrorScreenResolutionTooLow {
            get {
                return ResourceManager.GetString("TitleErrorScreenResolutionTooLow", resourceCulture);
            }
        }
        
        internal static string TitleErrorUserCancelledTransfer {
            get {
                return ResourceManager.GetString("TitleErrorUserCancelledTransfer", resourceCulture);
            }
        }
        
        internal static string TitleErrorWriteID3TagsFailed {
            get {
                return ResourceManager.GetString("TitleErrorWriteID3TagsFailed", resourceCulture);
            }
        }
        
        internal static string TitleErrorWriteID3TagsSuccessful {
            get {
                return ResourceManager.GetString("TitleErrorWriteID3TagsSuccessful", resourceCulture);
            }
        }
        
        internal static string TitleGeneratingTempPlaylistCancelled {
            get {
                return ResourceManager.GetString("TitleGeneratingTempPlaylistCancelled", resourceCulture);
            }
        }
        
        internal static string TitleInitializationWarning {
            get {
                return ResourceManager.GetString("TitleInitializationWarning", resourceCulture);
            }
        }
        
        internal static string TitleKeyboardShortcuts {
            get {
                return ResourceManager.GetString("TitleKeyboardShortcuts", resourceCulture);
            }
        }
        
        internal static string TitleM3UError {
            get {
                return ResourceManager.GetString("TitleM3UError", resourceCulture);
            }
        }
        
        internal static string TitleM3UErrorUserCancelled {
            get {
                return ResourceManager.GetString("TitleM3UErrorUserCancelled", resourceCulture);
            }
        }
        
        internal static string TitleM3UsCreated {
            get {
                return ResourceManager.GetString("TitleM3UsCreated", resourceCulture);
            }
        }
        
        internal static string TitleMediaChangeToOther {
            get {
                return ResourceManager.GetString("TitleMediaChangeToOther", resourceCulture);
            }
        }
        
        internal static string TitlePlaylistError {
            get {
                return ResourceManager.GetString("TitlePlaylistError", resourceCulture);
            }
        }
        
        internal static string TitlePlaylistFilesInUse {
            get {
                return ResourceManager.GetString("TitlePlaylistFilesInUse", resourceCulture);
            }
        }
        
        internal static string TitleProjectError {
            get {
                return ResourceManager.GetString("TitleProjectError", resourceCulture);
            }
        }
        
        internal static string TitleProjectRootFolderError {
            get {
                return ResourceManager.GetString("TitleProjectRootFolderError", resourceCulture);
            }
        }
        
        internal static string TitleSelectionError {
            get {
                return ResourceManager.GetString("TitleSelectionError", resourceCulture);
            }
        }
        
        internal static string TitleSourceFileWithinProjectsError {
            get {
                return ResourceManager.GetString("TitleSourceFileWithinProjectsError", resourceCulture);
            }
        }
        
        internal static string TitleSourceFolderError {
            get {
                return ResourceManager.GetString("TitleSourceFolderError", resourceCulture);
            }
        }
        
        internal static string TitleUnableToLaunchDefaultBrowser {
            get {
                return ResourceManager.GetString("TitleUnableToLaunchDefaultBrowser", resourceCulture);
            }
        }
        
        internal static string TitleUnableToLaunchDefaultMP3Player {
            get {
                return ResourceManager.GetString("TitleUnableToLaunchDefaultMP3Player", resourceCulture);
            }
        }
        
        internal static string TitleUnableToLaunchHTMLHelpFile {
            get {
                return ResourceManager.GetString("TitleUnableToLaunchHTMLHelpFile", resourceCulture);
            }
        }
        
        internal static string TitleWelcome {
            get {
                return ResourceManager.GetString("TitleWelcome", resourceCulture);
            }
        }
        
        internal static string TitleWelcomePleaseRead {
            get {
                return ResourceManager.GetString("TitleWelcomePleaseRead", resourceCulture);
            }
        }
        
        internal static string UnlimitedDiskSpace {
            get {
                return ResourceManager.GetString("UnlimitedDiskSpace", resourceCulture);
            }
        }
    }
}
