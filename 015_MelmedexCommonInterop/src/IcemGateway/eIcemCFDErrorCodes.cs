namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The error code the hexa mesher's calls write back; zero is success, as with every status they return.
    /// </summary>
    public enum eIcemCFDErrorCodes
    {
        kIcemCFDNoError = 0
    }
}
