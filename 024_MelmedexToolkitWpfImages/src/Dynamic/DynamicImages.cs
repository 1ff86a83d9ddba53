namespace Melmedex.Toolkit.Wpf.Images.Dynamic;

/// <summary>
/// Interaction logic for DynamicImages.xaml.
/// </summary>
public partial class DynamicImages
{
    /// <inheritdoc/>
    public DynamicImages()
    {
        // Loads the resources declared in DynamicImages.xaml into this dictionary.
        InitializeComponent();
    }

    /// <summary>
    /// Gets or sets ID Key for the resource dictionary.
    /// </summary>
    public string Name { get; set; }
}
