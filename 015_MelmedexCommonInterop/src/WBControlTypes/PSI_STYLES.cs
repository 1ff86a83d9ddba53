/*
 * Declares style values that are meant to be combined: each nonzero member is a different single
 * bit, 24 of them covering bits 0 through 23.
 */
namespace Melmedex.Common.Interop.WBControlTypes{
public enum PSI_STYLES {
    
    /// <summary>
    /// Being 0, PIS_READONLY adds no bit and can't be tested with AND. For example, PIS_EDIT |
    /// PIS_NUMBER is 1048576 + 262144 = 1310720.
    /// </summary>
    PIS_READONLY = 0,
    
    PIS_EDIT = 1048576,
    
    PIS_COMBOBOX = 2097152,
    
    PIS_SLIDER = 4194304,
    
    PIS_DIALOG = 8388608,
    
    PIS_COLOR = 65536,
    
    PIS_BUTTONS = 131072,
    
    PIS_NUMBER = 262144,
    
    PIS_BOOL = 524288,
    
    PIS_YN = 4096,
    
    PIS_PF = 8192,
    
    PIS_FILEOPEN = 16384,
    
    PIS_FONT = 32768,
    
    PIS_SPINBUTTON = 256,
    
    PIS_FOLDEROPEN = 512,
    
    PIS_FILESAVE = 1024,
    
    PIS_CONTEXTMENU = 2048,
    
    PIS_PASSWORD = 16,
    
    PIS_FILESELECT = 32,
    
    PIS_EXPRESSION = 64,
    
    PIS_EVAL_EXPRESSION = 128,
    
    PIS_SEARCH = 8,
    
    PIS_MULTISELECT = 4,
    
    PIS_ACCEPT_VALID_EXPRESSION = 2,
    
    PIS_ERROR = 1,
}
}
