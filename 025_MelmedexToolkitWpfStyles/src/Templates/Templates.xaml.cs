/*
 * Code-behind for a resource dictionary whose constructor loads its markup entries through
 * InitializeComponent when an instance is created.
 */
namespace Melmedex.Toolkit.Wpf.Styles.Templates
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    
    
    /// <summary>
    /// Templates
    /// </summary>
    public partial class Templates : System.Windows.ResourceDictionary {
        
        public Templates() {
            this.InitializeComponent();
        }
    }
}
