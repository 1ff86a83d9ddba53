/*
 * Two static helpers each keep at most one AimPopupForm. The first Show builds it: an ItemPanel
 * holding a vertical container with a bold title label and a word-wrapped body label. Later calls
 * only reposition and show it. Each Show subscribes to the Moved event of a wrapper around the
 * current process's main window, so moving that window reapplies the popup's location. The close
 * button routes to Content_Click, which saves the inverse of the form's DoNotShowAgain flag in
 * user settings and then calls Hide. Hide detaches the move handler, closes the form and clears
 * the field, so the next Show rebuilds everything.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using RalvoLio.Controls.Generic;
using DevComponents.DotNetBar;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// A single popup form is built on Show when none is open and reused until Hide; only its location and
    /// size are reapplied on each show.
    /// </summary>
    internal static class ReturnToAimPopup
    {
        /// <summary>
        /// Horizontal position given to SetPopupLocation, passed through ScaleDpiValue so it
        /// follows the display scaling.
        /// </summary>
        private static int x = ApplicationHelper.Instance.ScaleDpiValue(5);       
        /// <summary>
        /// The extra 8 is added after scaling, so it stays a fixed pixel amount at every DPI.
        /// </summary>
        private static int y = ApplicationHelper.Instance.ScaleDpiValue(40) + 8;

        /// <summary>
        /// Wrapper whose Moved event is currently subscribed; kept so Show and Hide can remove the
        /// handler from the same object they added it to.
        /// </summary>
        private static IWindowWrapper mainWindow;
        private static AimPopupForm popupForm;
        private static ItemPanel panel;

        internal static void Show( Control container, System.ComponentModel.IContainer components)
        {
            if ( popupForm == null )
            {
                // Passes true for the second constructor flag, the one SuppressForPhysicsPopup
                // passes as drawPointer.
                popupForm = new AimPopupForm( container, true );
                popupForm.Initialize();

                panel = new ItemPanel();
                // At x 1 and width 365, the panel sits inside the 369-wide form set below; its top
                // at 16 keeps the panel off the upper strip of the form.
                panel.Size = new Size( 365, 125 );
                panel.Location = new Point( 1, 16 );
                panel.ItemSpacing = 5;
                panel.LayoutOrientation = eOrientation.Horizontal;

                ItemContainer mainContainer = new ItemContainer();
                mainContainer.LayoutOrientation = eOrientation.Vertical;

                LabelItem contentTitle = new LabelItem( "contentLabel", Resources.EmbeddedReturnToAimPopupText );
                contentTitle.ForeColor = System.Drawing.Color.White;
                contentTitle.PaddingTop = 10;
                contentTitle.PaddingLeft = 10;
                contentTitle.PaddingRight = 10;
                contentTitle.Font = new Font( "Segoe UI", 16, FontStyle.Bold, GraphicsUnit.Pixel, 0 );

                mainContainer.SubItems.Add( contentTitle );
                LabelItem contentBody = new LabelItem( "contentLabel", Resources.EmbeddedReturnToAimPopupHint );
                contentBody.ForeColor = System.Drawing.Color.White;
                contentBody.PaddingTop = 5;
                contentBody.PaddingLeft = 10;
                contentBody.PaddingRight = 10;
                contentBody.WordWrap = true;
                contentBody.Font = new Font( "Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel, 0 );

                mainContainer.SubItems.Add( contentBody );

                panel.Items.Add( mainContainer );
                popupForm.Controls.Add( panel );
            }
            // Runs on every call, not only on creation, so a reused form is placed again at the
            // same x and y and given the same size.
            popupForm.SetPopupLocation(x, y);            
            popupForm.Size = new Size( 369, 145 );
            popupForm.Show( container );
            popupForm.SetCloseButtonHandler( Content_Click );

            // The old subscription is removed before the window is wrapped again, so repeated Show
            // calls do not leave an earlier wrapper's handler attached.
            if( mainWindow != null )
                mainWindow.Moved -= MainWindowOnMove;
            // Wrap can yield null, as the check below allows; the popup then does not follow moves
            // of the main window.
            mainWindow = WindowAPIHelper.Wrap( Process.GetCurrentProcess().MainWindowHandle );
            if( mainWindow != null )
                mainWindow.Moved += MainWindowOnMove;
        }

        /// <summary>
        /// Reapplies the fixed x and y each time the main window reports a move.
        /// </summary>
        private static void MainWindowOnMove(object sender, EventArgs eventArgs)
        {
            popupForm.SetPopupLocation(x, y);
        }

        private static void Content_Click( object sender, EventArgs e )
        {
            // A true DoNotShowAgain stores false in ShowAimPopup, and a false one stores true.
            UserSettings.Default.ShowAimPopup = !popupForm.DoNotShowAgain;
            Hide();
        }

        /// <summary>
        /// Both steps are guarded by null checks, so a call with no open popup does nothing.
        /// Clearing popupForm makes the next Show build a new form and a new panel.
        /// </summary>
        public static void Hide()
        {
            if( mainWindow != null )
                mainWindow.Moved -= MainWindowOnMove;

            if ( popupForm != null )
            {
                popupForm.Close();
                popupForm = null;
            }
        }
    }
    /// <summary>
    /// Follows the same build-once, reposition-on-show pattern as above. The location comes either
    /// from a caller-supplied origin or from the container's centre, and is kept in popupX and
    /// popupY so window moves can reapply it.
    /// </summary>
    internal static class SuppressForPhysicsPopup
    {
        /// <summary>
        /// DPI-scaled offsets added to the origin when a pointer is drawn.
        /// </summary>
        private static int xOffset = ApplicationHelper.Instance.ScaleDpiValue(-21);
        private static int yOffset = ApplicationHelper.Instance.ScaleDpiValue(7);
        /// <summary>
        /// Last computed location; MainWindowOnMove reuses it unchanged.
        /// </summary>
        private static int popupX;
        private static int popupY;

        private static IWindowWrapper mainWindow;
        private static AimPopupForm popupForm;
        private static ItemPanel panel;

        internal static void Show(Control container, Point origin, bool drawPointer = true )
        {
            if ( popupForm == null )
            {
                // drawPointer reaches the form only when the form is created. A reused form keeps
                // the flag from its first Show, while the placement branch below reads the current
                // argument.
                popupForm = new AimPopupForm( container, drawPointer );
                popupForm.Initialize();

                panel = new ItemPanel();
                panel.Size = new Size( 370, 145 );
                panel.Location = new Point( 1, 16 );
                panel.ItemSpacing = 5;
                panel.LayoutOrientation = eOrientation.Horizontal;

                ItemContainer mainContainer = new ItemContainer();
                mainContainer.LayoutOrientation = eOrientation.Vertical;

                LabelItem contentTitle = new LabelItem( "contentLabel", Resources.SuppressPopupText );
                contentTitle.ForeColor = System.Drawing.Color.White;
                contentTitle.PaddingTop = 10;
                contentTitle.PaddingLeft = 10;
                contentTitle.PaddingRight = 10;
                contentTitle.Font = new Font( "Segoe UI", 16, FontStyle.Bold, GraphicsUnit.Pixel, 0 );

                mainContainer.SubItems.Add( contentTitle );
                LabelItem contentBody = new LabelItem( "contentLabel", Resources.SuppressPopupMessage );
                contentBody.ForeColor = System.Drawing.Color.White;
                contentBody.PaddingTop = 5;
                contentBody.PaddingLeft = 10;
                contentBody.PaddingRight = 10;
                contentBody.WordWrap = true;
                contentBody.Font = new Font( "Segoe UI", 11, FontStyle.Regular, GraphicsUnit.Pixel, 0 );

                mainContainer.SubItems.Add( contentBody );

                panel.Items.Add( mainContainer );
                popupForm.Controls.Add( panel );
            }
            // The size is set before the placement branch because the centring case reads
            // popupForm.Width and Height.
            popupForm.Size = new Size( 374, 165 );
            if ( drawPointer )      // Entity-level suppression; otherwise should be design-level suppression from physics toolbox menu
            {
                // If ScaleDpiValue returns its input unchanged, an origin of (100, 200) becomes
                // (79, 207).
                popupX = origin.X + xOffset ;
                popupY = origin.Y + yOffset ;
            }
            else
            {
                // Integer centring: a container of 800x600 and a form of 374x165 give 400-187 =
                // 213 and 300-82 = 218.
                popupX = container.Width /2 - popupForm.Width /2;
                popupY = container.Height /2 - popupForm.Height/2;
            }
            popupForm.SetPopupLocation(popupX, popupY);
            popupForm.Show( container );
            popupForm.SetCloseButtonHandler( Content_Click );

            // Subscribes the new wrapper so that moves reapply popupX and popupY.
            mainWindow = WindowAPIHelper.Wrap( Process.GetCurrentProcess().MainWindowHandle );
            if( mainWindow != null )
                mainWindow.Moved += MainWindowOnMove;
        }

        private static void MainWindowOnMove( object sender, EventArgs eventArgs )
        {
            popupForm.SetPopupLocation( popupX, popupY );
        }

        private static void Content_Click( object sender, EventArgs e )
        {
            // A true DoNotShowAgain turns ShowSuppressPopup off; a false one turns it on.
            UserSettings.Default.ShowSuppressPopup = !popupForm.DoNotShowAgain;
            Hide();
        }

        /// <summary>
        /// No-op when nothing is open. Clearing popupForm makes the next Show construct the form
        /// again, with that call's drawPointer.
        /// </summary>
        public static void Hide()
        {
            if( mainWindow != null )
                mainWindow.Moved -= MainWindowOnMove;

            if ( popupForm != null )
            {
                popupForm.Close();
                popupForm = null;
            }
        }
    }
}
