/*
 * Defeaturing mode; kNoDefeature is 0, so a default value means none.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDefeatureType
    {
        kNoDefeature,        
        kCustomDefeature,
        kOldCustomDefeature
    }
}
