/*
 * Code-behind for a resource dictionary; the constructor calls InitializeComponent, which loads
 * the dictionary's markup contents.
 */
namespace Melmedex.Toolkit.Wpf.Styles.Styles
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    
    
    /// <summary>
    /// Styles
    /// </summary>
    public partial class Styles : System.Windows.ResourceDictionary {
        
        public Styles() {
            this.InitializeComponent();
        }
    }
}
