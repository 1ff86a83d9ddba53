/*
 * FSI data transfer: 0 program controlled, 1 ASC data transfers.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFSIDataToTransferType
    {
        k_DataToTransferType_ProgramControlled = 0,
        k_DataToTransferType_ASC_DataTransfers
    }
}
