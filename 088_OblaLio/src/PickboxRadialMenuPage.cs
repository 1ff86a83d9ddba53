/*
 * A radial menu page for the pick box's selection modes that records which sector the pointer last
 * hovered, so the owning scene can read the chosen mode through LastHoveredSector. While the left
 * button is held over the menu, hover events are turned into mouse moves on the host scene. A
 * click runs the sector's command and closes the page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class PickboxRadialMenuPage : RadialMenuPage
    {
        readonly GraphicsScene hostScene;
        Sector lastHoveredSector;
        const int testCircleRadius = 5;

        public PickboxRadialMenuPage(GraphicsScene hostScene) : base(GetCommands(), false)
        {
            this.hostScene = hostScene;
        }

        /// <summary>
        /// Values 0 to 3 follow the order of GetCommands, so a sector index casts directly to its
        /// mode: 0 Full, 1 Paint, 2 Partial, 3 Lasso.
        /// </summary>
        public enum Sector
        {
            Unknown = -1,
            Full,
            Paint,
            Partial,
            Lasso,
            // The pick box's spellings of the sectors above.
            None = Unknown,
            BoxSelectFull = Full,
            BoxSelectPartial = Partial,
            PaintSelect = Paint,
            LassoSelect = Lasso
        }

        private static IList<UICommand> GetCommands()
        {
            return new UICommand[]
            {
                UICommandManager.Instance.GetUICommand("RadialMenuBoxSelectFull"),
                UICommandManager.Instance.GetUICommand("RadialMenuPaintSelect"),
                UICommandManager.Instance.GetUICommand("RadialMenuBoxSelectPartial"),
                UICommandManager.Instance.GetUICommand("RadialMenuLassoSelect")
            };
        }

        public Sector LastHoveredSector
        {
            get { return lastHoveredSector; }
        }

        public override void ShowAnimated(IWin32Window owner, Point location, bool animate)
        {
            // Reset on each show so a value left over from the previous opening is not reported.
            lastHoveredSector = Sector.Unknown;
            base.ShowAnimated(owner, location, animate);
        }

        protected override void MenuSectorHover(RadialMenuSelectionEventArgs e)
        {
            if (e.SectorIndex == -1)
                lastHoveredSector = Sector.Unknown;
            else
                lastHoveredSector = (Sector)e.SectorIndex;

            //This is required to re-evaluate the preseltion based on the new mouse location
            //under the menu
            if (Control.MouseButtons == MouseButtons.Left)
            {
                var pointInView = GetPointInView( hostScene, e.Location );
                // The menu location is mapped into view coordinates before the move is replayed,
                // keeping the button, click count and wheel delta of the original event.
                var mouseArgs = new MouseEventArgs(e.Button, e.Clicks, pointInView.X, pointInView.Y, e.Delta);
                hostScene.OnMouseMoveImpl( mouseArgs );
            }
        }
        protected override void MenuSectorClicked(RadialMenuSelectionEventArgs e)
        {
            Commands[e.SectorIndex].OnExecute();
            Hide();
        }
        protected override void MenuMouseLeave(EventArgs e)
        {
            // Leaving with the left button down closes the menu; otherwise only the hovered sector
            // is forgotten, so LastHoveredSector reads Unknown.
            if (Control.MouseButtons == MouseButtons.Left)
            {
                Hide();
            }
            else
            {
                lastHoveredSector = Sector.Unknown;
            }
        }
    }
}
