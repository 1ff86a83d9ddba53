/*
 * Keys for the manager's get_Info and set_Info, which read or write one integer setting per key;
 * the explicit numbers are what native code sees.
 */
namespace Melmedex.Common.Interop.WBResultReaderPlugInMgr
{
    public enum WBReaderPlugInMgrInfoType
    {
        enumReaderPlugInMgrFileInputOutputStyle = 0,
        enumReaderPlugInMgrDistributedPost = 1,
        enumReaderPlugInMgrBeamStressStyle = 2,
        enumReaderPlugInMgrQuickInquire = 3,
        enumReaderPlugInMgrDistributedCMS = 4,
        enumReaderPlugInMgrLiveStressStyle = 5,
        enumReaderPlugInMgrSolnMonitorInProgress = 6,
        enumReaderPlugInMgrAdvancedTopoStyle = 7,
        enumReaderPlugInMgrUseRemoteReader = 8,
    }

}
