/*
 * Describes a property's access mode: Unknown, Get, Set or Both.
 */
namespace Melmedex.Common.Interop.WBPropertyBrowsing;

public enum AnsPropertyAccess : int
{
    AnsPropertyAccess_Unknown = 0,
    AnsPropertyAccess_Get = 1,
    AnsPropertyAccess_Set = 2,
    /// <summary>
    /// 3 equals Get | Set (1 | 2), so a bitwise test for Get or for Set also matches Both.
    /// </summary>
    AnsPropertyAccess_Both = 3
}
