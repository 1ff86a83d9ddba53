namespace OblaLio.ViewModels.Properties
{
    /// <summary>
    /// A property value that carries a colour: the colour property view model shows its Color.
    /// </summary>
    public interface IColorHelper
    {
        System.Drawing.Color Color { get; }
    }
}
