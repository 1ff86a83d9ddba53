/*
 * File sync status: in sync 0, changes 1 to 3, file not found 4.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFileStatus
    {
        kDS_IN_SYNC_WITH_FILE = 0,
        kDS_FILE_CHANGED,
        kDS_OBJECT_CHANGED,
        kDS_FILE_AND_OBJECT_CHANGED,
        kDS_FILE_NOT_FOUND
    }
}
