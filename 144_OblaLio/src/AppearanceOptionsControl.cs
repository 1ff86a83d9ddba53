/*
 * Options panel whose constructor just builds its child controls; loading, saving and event
 * handlers sit in the designer partial.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Api.V23;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Components;
using Font = System.Drawing.Font;

namespace OblaLio
{
    internal partial class AppearanceOptionsControl : BaseOptionsPanelControl
    {
        #region Constructors

        public AppearanceOptionsControl()
        {
            // Creates every child control that OnLoad later binds, hides and repositions.
            this.InitializeComponent();
        }
        #endregion
    }
}
