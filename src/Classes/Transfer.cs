using System;

namespace MP3ListagoWPF.Classes
{
    /// <summary>
    /// Each value names one route by which items can arrive in a playlist.
    /// </summary>
    public enum TransferType
    {
        DragDrop,
        FromTransferButton,
        FromM3UFile,
        CopyFromOtherPlaylist,
        MoveFromOtherPlaylist
    }

    // This enumeration is used for many processes that are subjective.
    public enum DialogResults
    {
        Yes,
        No,
        Cancel
    }

    // Project Change Type
    public enum ProjectChangeType
    {
        FirstLoad,
        SelectNew,
        Create,
        Edit,
        Delete
    }

    // This is the Playlist Change type
    public enum PlaylistChangeType
    {
        /// <summary>
        /// Unlike ProjectChangeType, this has no Edit member.
        /// </summary>
        FirstLoad,
        SelectNew,
        Create,
        Delete
    }
}
