namespace DxWrapper
{
    /// <summary>
    /// The style a device draws its lines in, as Device.SetLineStyle takes it; no device reads a member of it.
    /// </summary>
    public struct LineStyle
    {
    }
}
