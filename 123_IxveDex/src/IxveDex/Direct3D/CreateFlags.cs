namespace DxWrapper.Direct3D
{
    /// <summary>
    /// How the device is created (Direct3D 9's D3DCREATE flags), passed on as they are.
    /// </summary>
    [System.Flags]
    public enum CreateFlags
    {
    }
}
