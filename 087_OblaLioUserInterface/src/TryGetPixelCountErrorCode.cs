namespace OblaLio.UserInterface
{
    /// <summary>
    /// How GraphicsScene.TryGetPixelCount ended: Ok, or why it counted no pixels.
    /// </summary>
    public enum TryGetPixelCountErrorCode
    {
        Ok = 0,
        NoHardwareSupport = 1,
        NoCallBack = 2,
        EmptyBoundingBox = 3,
        DeviceIsLost = 4,
        BeginSceneFailed = 5,
        UnknownError = 6,
    }
}
