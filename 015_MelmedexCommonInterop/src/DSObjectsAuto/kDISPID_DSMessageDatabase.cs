/*
 * Named integer constants running from 10 to 41 without gaps, one per message-database member
 * name. Every value is written explicitly, so reordering lines changes nothing, while editing a
 * number changes what that name stands for.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Enum kDISPID_DSMessageDatabase
    /// </summary>
    public enum kDISPID_DSMessageDatabase {
        
        /// <summary>
        /// Numbering starts at 10, not 0, so the enum's default value 0 matches no member.
        /// </summary>
        DISPID_DSMessageDatabaseGetNumMessages = 10,
        
        DISPID_DSMessageDatabaseAddMessage = 11,
        
        DISPID_DSMessageDatabaseQuery = 12,
        
        DISPID_DSMessageDatabaseAddNewMessage = 13,
        
        DISPID_DSMessageDatabaseGetMessage = 14,
        
        DISPID_DSMessageDatabaseClear = 15,
        
        DISPID_DSMessageDatabaseRemoveMessage = 16,
        
        DISPID_DSMessageDatabaseWriteToXML = 17,
        
        DISPID_DSMessageDatabaseReadFromXML = 18,
        
        DISPID_DSMessageDatabaseAddResumedMessage = 19,
        
        DISPID_DSMessageDatabasefireEvent = 20,
        
        DISPID_DSMessageDatabaseClearOnResume = 21,
        
        DISPID_DSMessageDatabaseAddMessageString = 22,
        
        DISPID_DSMessageDatabasePrepareForRedraw = 23,
        
        DISPID_DSMessageDatabaseQuietAdd = 24,
        
        DISPID_DSMessageDatabaseFinishedQuietAdd = 25,
        
        DISPID_DSMessageDatabaseOnAddMessageToDatabase = 26,
        
        DISPID_DSMessageDatabaseOnRedrawNeeded = 27,
        
        DISPID_DSMessageDatabaseCreateMessage = 28,
        
        DISPID_DSMessageDatabaseQuietRemoveMessage = 29,
        
        DISPID_DSMessageDatabaseRemoveLicenseMessageForTime = 30,
        
        DISPID_DSMessageDatabaseRemoveMessageByString = 31,
        
        DISPID_DSMessageDatabaseRemoveMessageOfGivenId = 32,
        
        DISPID_DSMessageDatabaseHasMessage = 33,
        
        DISPID_DSMessageDatabaseRemoveAllMessagesByString = 34,
        
        DISPID_DSMessageDatabaseFindMatchingMessageObject = 35,
        
        DISPID_DSMessageDatabaseLoadingDatabase = 36,
        
        DISPID_DSMessageDatabasePauseMessageWindowRedraw = 37,
        
        DISPID_DSMessageDatabaseResumeMessageWindowRedraw = 38,
        
        DISPID_DSMessageDatabaseRemoveObjectMessageByString = 39,
        
        DISPID_DSMessageDatabaseHasMessageOnObject = 40,
        
        /// <summary>
        /// The last explicit value. A member appended after it without an initializer would take
        /// 42.
        /// </summary>
        DISPID_DSMessageDatabaseFinishedQuietRemoval = 41,
    }
}
