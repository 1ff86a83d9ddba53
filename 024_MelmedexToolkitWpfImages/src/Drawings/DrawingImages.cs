namespace Melmedex.Toolkit.Wpf.Images.Drawings;

/// <summary>
/// Interaction logic for DrawingImages.xaml.
/// </summary>
public partial class DrawingImages
{
    /// <inheritdoc/>
    public DrawingImages()
    {
        // Loads the drawings declared in DrawingImages.xaml into this dictionary.
        InitializeComponent();
    }
}
