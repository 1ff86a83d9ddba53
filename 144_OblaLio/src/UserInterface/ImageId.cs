namespace OblaLio.UserInterface
{
    /// <summary>
    /// Keys of images a panel header names by key (nameof(ImageId.OptionsGear) is "OptionsGear").
    /// </summary>
    public enum ImageId
    {
        OptionsGear,
    }
}
