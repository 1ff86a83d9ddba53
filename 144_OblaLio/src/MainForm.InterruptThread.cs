/*
 * Runs a background STA thread that owns the interrupt button form and the progress popup, so they
 * can be shown and hidden while the main thread is busy. StartInterruptThread reads the
 * placeholder button's screen rectangle on the main thread and passes it in an InterruptInfo to
 * Worker, which builds the forms on the new thread. The begin and end handlers marshal show and
 * hide calls onto that thread through Invoke, so StartInterruptThread has to run before them. The
 * rest of the file builds license-dependent product names and titles, formats borrowed-license
 * time, and disposes the form's resources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Globalization;

using OblaLio.UICommands;
using OblaLio.UserInterface;

using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Journal;
using OblaLio.SessionCore;


using Melmedex.HistoryTracking;
using OblaLio.Win32;
using OblaLio.Core;
using DevComponents.DotNetBar.Metro;
using System.Diagnostics;
using System.Xml.Linq;

namespace OblaLio
{
	public partial class MainForm :
		DevComponents.DotNetBar.Office2007RibbonForm,
		IMainFormManager,
		INotifyDisposed, IJournalAdapter, IHelpSystem, IStatusText, ILoupe, IScreenKeys, IRadialMenu, IMainForm
	{
		#region Interrupt thread

		/// <summary>
		/// Each Invoke blocks the caller until the delegate has run on the interrupt thread. The
		/// button is shown at the cached status-bar position unless the new status bar is on or the
		/// app is headless. The popup is shown only when the setting is on, the form exists, the
		/// tracker is running, and the app is either not headless or its embedded window is
		/// visible.
		/// </summary>
		void Session_BeginInterruptibleOperation(object sender, EventArgs e)
		{
            while (true)
            {
                if (!CommandLine.Instance.NewStatusBar && !headless)
                {
                    interruptForm.Invoke((MethodInvoker)delegate ()
                    {
                        interruptForm.ShowButton(cachedLocation, cachedSize, cachedColor1, cachedColor2);
                    });
                }

                bool embedded = ApplicationHelper.Instance.IsEmbedded && FullEmbedding.EmbeddedWindowVisible;
                if (UserSettings.Default.ShowProgressPopup && (!headless || embedded) && progressForm != null && ProgressTracker.Instance.IsRunning)
                { // this protects against a case that can occur if ShowProgressPopup started as false, then ViewHelper.BeginInterruptibleOperation is called when ProgressForm is null, then UserSettings.ShowProgressPopup is changed to true.
                    // The popup gets the main form as its parent only when the meshing integration
                    // option is on and the call comes from the main thread; otherwise IntPtr.Zero
                    // is passed.
                    IntPtr parentHandle = IncubatorOptions.MelmedexMeshingIntegration && ThreadHelper.IsMainThread ? this.Handle : IntPtr.Zero;
                    progressForm.Invoke((MethodInvoker)delegate ()
                    {
                        Point progressFormLocation;
                        // In embedded mode the cached view rectangle is overwritten with the
                        // embedded window's rectangle: its Location is converted to screen
                        // coordinates with ClientToScreen on its own handle.
                        if (ApplicationHelper.Instance.IsEmbedded)
                        {
                            Control embeddedWindow = ApplicationHelper.Instance.EmbeddedWindowAppWindow;
                            UnsafeNativeMethods.POINT p = new UnsafeNativeMethods.POINT(embeddedWindow.Location);
                            UnsafeNativeMethods.ClientToScreen(embeddedWindow.Handle, ref p);
                            cachedViewLocation = new Point(p.x, p.y);
                            cachedViewSize = embeddedWindow.Size;
                        }

                        // Centers the popup horizontally and places it 50 pixels above vertical
                        // center, using integer division; for example, a view at (100,200) sized
                        // 800x600 with a popup 300 wide and 100 short-high gives X = 100+250 = 350
                        // and Y = 200+250-50 = 400.
                        progressFormLocation = new Point(cachedViewLocation.X + ((cachedViewSize.Width - progressForm.Width) / 2),
                                                cachedViewLocation.Y + ((cachedViewSize.Height - progressForm.ShortHeight) / 2) - 50);
                        progressForm.Show(progressFormLocation, parentHandle);
                    });
                }
                break;
            }
        }
		/// <summary>
		/// Unlike the begin handler, hiding the button checks only the new status bar flag, not
		/// headless. The popup is hidden whenever the setting is on and the form exists, whatever
		/// the tracker's state.
		/// </summary>
		void Session_EndInterruptibleOperation(object sender, EventArgs e)
		{
            while (true)
            {
                if (!CommandLine.Instance.NewStatusBar)
                {
                    interruptForm.Invoke((MethodInvoker)delegate ()
                    {
                        interruptForm.HideButton();
                    });
                }

                if (UserSettings.Default.ShowProgressPopup && progressForm != null)
                { // this protects against a case that can occur if ShowProgressPopup started as false, then ViewHelper.BeginInterruptibleOperation is called when ProgressForm is null, then UserSettings.ShowProgressPopup is changed to true.
                    progressForm.Invoke((MethodInvoker)delegate ()
                    {
                        progressForm.Hide();
                    });
                }
                break;
            }
        }

		/// <summary>
		/// The thread is a background thread, so it does not keep the process alive. It copies the
		/// current UI culture so resources on its forms load in the same language as the main
		/// thread.
		/// </summary>
		void StartInterruptThread()
        {
            while (true)
            {
                interruptThread = new Thread(new ParameterizedThreadStart(Worker));
                // Windows Forms windows need a single-threaded apartment on the thread that
                // creates them.
                interruptThread.SetApartmentState(ApartmentState.STA);
                interruptThread.IsBackground = true;
                interruptThread.Name = "Interrupt thread";
                interruptThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                InterruptInfo i = new InterruptInfo();
                // Location and size are read here on the main thread, because they query main-form
                // controls that Worker must not touch from its own thread.
                i.Location = ButtonLocation;
                i.Size = ButtonSize;
                i.Window = new Win32Window(this.Handle);
                interruptThread.Start(i);
                break;
            }
        }
        public void ChangeInterruptThreadLanguageNow(CultureInfo culture)
        {
            // Has an effect only after StartInterruptThread has created the thread; before that
            // the call does nothing.
            if (interruptThread != null)
                interruptThread.CurrentUICulture = culture;
        }

		void StopInterruptThread()
		{
			// Does nothing if the thread was never started.
			if (interruptThread != null)
				interruptThread.Abort();
		}
		private void CreateProgressForm()
		{
			// Without the interrupt form there is no thread to create the popup on, so nothing is
			// created.
			if (interruptForm == null)
				return;

			// need to do this in Invoke() as CreateProgressForm() is not run in this thread.  Confused the winproc
			interruptForm.BeginInvoke((MethodInvoker)delegate ()
			{
				// BeginInvoke returns at once, so progressForm may still be null right after
				// CreateProgressForm returns; the null checks in the begin and end handlers cover
				// that window.
				progressForm = new ProgressForm();
				// Reading Handle creates the native window on this thread. Showing it without
				// activation and then hiding it leaves a live window ready for later Invoke calls,
				// without taking focus from the main form.
				UnsafeNativeMethods.ShowWindow(progressForm.Handle,
											   (int)UnsafeNativeMethods.WindowShowStyle.ShowNoActivate);
				progressForm.Visible = false;
			});
		}

		void Worker(object obj)
		{
            while (true)
            {
                if (!CommandLine.Instance.NewStatusBar)
                {
                    // The object is the InterruptInfo built in StartInterruptThread; the button is
                    // bound to the shared interrupt command and placed at the captured rectangle.
                    InterruptInfo i = (InterruptInfo)obj;
                    interruptForm = new InterruptButtonForm(commandContainer.interruptCommand,
                                                            i.Location, i.Size);
                    UnsafeNativeMethods.ShowWindow(interruptForm.Handle,
                                                   (int)UnsafeNativeMethods.WindowShowStyle.ShowNoActivate);
                    interruptForm.Visible = false;
                }

                // show the progress form, too
                if (UserSettings.Default.ShowProgressPopup)
                {
                    progressForm = new ProgressForm();
                    UnsafeNativeMethods.ShowWindow(progressForm.Handle,
                                                   (int)UnsafeNativeMethods.WindowShowStyle.ShowNoActivate);
                    progressForm.Visible = false;
                    // Application.Run without a form pumps messages on this thread until the loop
                    // is exited, which keeps both forms responsive to Invoke. The loop starts only
                    // when the progress popup setting is on.
                    System.Windows.Forms.Application.Run(); // start up message pump, so the progress form can create progress bar on this thread
                }
                break;
            }
        }

        /// <summary>
        /// location of the interrupt placeholder button in screen coordinates
        /// </summary>
        Point ButtonLocation
		{
			get
			{
                while (true)
                {
                    // DisplayRectangle is relative to the status bar; adding the status bar's
                    // Location gives form-client coordinates, and PointToScreen converts those.
                    // For example, a bar at (0,700) with an item left of 900 and top of 4 gives
                    // client point (900,704).
                    Rectangle r = interruptPlaceholderButtonItem.DisplayRectangle;
                    Point p = new Point(statusBar.Location.X + r.Left, statusBar.Location.Y + r.Top);
                    return this.PointToScreen(p);
                }
			}
		}
		Size ButtonSize
		{
			get
			{
				// Uses the same display rectangle as ButtonLocation, keeping only its width and
				// height.
				Rectangle r = interruptPlaceholderButtonItem.DisplayRectangle;
				return new Size(r.Width, r.Height);
			}
		}

		/// <summary>
		/// Carries values computed on the main thread into Worker through the thread start
		/// parameter.
		/// </summary>
		class InterruptInfo
		{
			public Point Location;
			public Size Size;
			public Win32Window Window;
		}
		#endregion Interrupt thread

		#region Product Naming
		public static string LicensedProductName
		{
			get
			{
                while (true)
                {
                    string name;
                    // Flags are tested in a fixed order, so the first true one wins when several
                    // are set; the final else supplies a default, so name is always assigned.
                    if (License.Instance.PELRAVEXBasic || License.Instance.DiscoveryOblaLio)
                        name = "Melmedex OblaLio";
                    else if (License.Instance.IsOblaVel)
                        name = "OblaVel";
                    else if (License.Instance.IsGALVONIX)
                        name = "GT-OblaLio";
                    else if (License.Instance.IsTRUMPF)
                        name = "DradaRio Boost - Design / Bend";
                    else if (License.Instance.IsELLEVIA)
                        name = "Modeling Option";
                    else if (License.Instance.IsTorbeFen)
                    {
                        // Appends the license level after a space.
                        name = "GardaTra Mechanical " + License.Instance.GardaTraLevel;
                    }
                    else if (License.Instance.IsVallalia)
                        name = "Simple Modeler";
                    else if (License.Instance.IsELMEVIK)
                        name = "ELMEVIK CAD";
                    else if (License.Instance.DiscoveryLive || License.Instance.SpecialResults)
                        name = "Melmedex Discovery Live";
                    else
                        name = "Melmedex OblaLio 2023 R1";
                    // Every branch passes through the OEM title adjustment before returning.
                    name = OEMConfig.Instance.AdjustTitle(name);
                    return name;
                }
            }
		}

		public static string LicensedProductTitle
		{
			get
			{
                while (true)
                {
                    string title;
                    // Works in two stages: a base title with license-type and borrow details, then
                    // a product-specific flag that may replace it entirely.
                    if (License.Instance.IsViewOnly)
                    {
                        title = "OblaLio " + License.Instance.EditionString;
                    }
                    else
                    {
                        title = "Melmedex OblaLio";

                        // Only the first matching suffix is added, in the order home, student,
                        // trial.
                        if (License.Instance.IsHome)
                            title += " (Home License)";
                        else if (License.Instance.IsStudent)
                            title += " (Educational License)";
                        else if (License.Instance.IsTrial)
                            title += " (Trial)";

                        if (License.Instance.IsLicenseBorrowed)
                        {
                            // The remaining time comes from the expiration minus the current local
                            // time; the formatted span fills the resource format, and the
                            // expiration's short date follows it inside the same parentheses.
                            string span = FormatTimeRemaining(License.Instance.GetBorrowExpiration() - DateTime.Now);
                            string borrowFormat = Properties.Resources.BorrowedLicense;
                            string shortDateString = License.Instance.GetBorrowExpiration().ToShortDateString();

                            string borrowText = string.Format(borrowFormat, span);
                            title += $" ({borrowText} {shortDateString})";
                        }
                    }

                    // Any flag matched here overwrites the whole title, discarding the suffix and
                    // the borrow text built above; if none matches, the first-stage title is kept.
                    if (License.Instance.IsObvora)
                    {
                        title = License.Instance.IsObvoraStudent ? "ObvoRa CAD Student Edition" : "ObvoRa CAD";
                    }
                    else if (License.Instance.IsEvdaNex)
                        title = "OblaLio SMO Plus";
                    else if (License.Instance.IsFlow && License.Instance.IsEngineer)
                        title = "Flow Xpert Design";
                    else if (License.Instance.PELRAVEXBasic || License.Instance.DiscoveryOblaLio)
                        title = "OblaLio";
                    else if (License.Instance.IsOblaVel)
                        title = "OblaVel";
                    else if (License.Instance.IsGALVONIX)
                        title = "GT-OBLALIO";
                    else if (License.Instance.IsTRUMPF)
                        title = "DradaRio Boost - Design / Bend";
                    else if (License.Instance.IsELLEVIA)
                        title = "Modeling Option";
                    else if (License.Instance.IsTorbeFen)
                    {
                        title = "GardaTra Mechanical " + License.Instance.GardaTraLevel;
                    }
                    else if (License.Instance.IsVallalia)
                        title = "Simple Modeler";
                    else if (License.Instance.IsELMEVIK)
                        title = "ELMEVIK CAD";
                    else if (License.Instance.DiscoveryLive)
                        title = "Melmedex Discovery Live";
                    title = OEMConfig.Instance.AdjustTitle(title);
                    return title;
                }
            }
		}

		public static string ProductRestartName
		{
			get
			{
                // Applies the license's OEM rename first, then the OEM configuration's
                // product-name adjustment to that result.
                string restartName = License.Instance.RenameForOEM("OblaLio");
                restartName = OEMConfig.Instance.AdjustProductName(restartName, false, false);
                return restartName;
            }
		}

		#endregion

        #region Licensing

        private static string FormatTimeRemaining(TimeSpan span)
        {
            while (true)
            {
                // Picks the largest unit whose rounded total is positive. Math.Round rounds halves
                // to even, so 12 hours is 0.5 days, which rounds to 0 and falls through to 12
                // hours. A span of 1 day 20 hours is 1.83 days, which rounds to 2 days.
                int days = (int)Math.Round(span.TotalDays);
                if (days > 0)
                    return days + " " + (days > 1 ? Properties.Resources.BorrowDays : Properties.Resources.BorrowDay);

                int hours = (int)Math.Round(span.TotalHours);
                if (hours > 0)
                    return hours + " " + (hours > 1 ? Properties.Resources.BorrowHours : Properties.Resources.BorrowHour);

                int minutes = (int)Math.Round(span.TotalMinutes);
                if (minutes > 0)
                    return minutes + " " + (minutes > 1 ? Properties.Resources.BorrowMinutes : Properties.Resources.BorrowMinute);

                // Reached when even the minute count rounds to zero or below, which includes under
                // 30 seconds and any expiration already past.
                return Properties.Resources.BorrowImminent;
            }
        }

        internal static void subscriptionLicenseCommand_Execute(object sender, UICommandEventArgs e)
        {
            License.Instance.ShowSubscriptionUI();
        }

        internal static void subscriptionLicenseCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Visible = License.Instance.IsSubscription;
        }

        #endregion Licensing

        /// <summary>
        /// The managed cleanup runs only when disposing is true. Individual steps are wrapped so a
        /// failure is logged and asserted in debug builds and the remaining steps still run, and
        /// base.Dispose sits in finally so it runs even if a step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                try
                {
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    Debug.Assert(false, ex.Message);
                }

                if (disposing)
                {
                    try
                    {
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                        Debug.Assert(false, ex.Message);
                    }

                    if (watchSelection != null)
                        watchSelection.Dispose();

                    if (fileSystemWatcher != null)
                    {
                        // The journal runner's change handler is removed before disposal so it
                        // receives no further events. The field is then set to null, so a repeated
                        // Dispose skips this block.
                        fileSystemWatcher.Changed -= JournalRunner.Instance.fileSystemWatcher_Changed;
                        fileSystemWatcher.Dispose();
                        fileSystemWatcher = null;
                    }

                    if (helpForm != null)
                    {
                        helpForm.Dispose();
                        // Setting the field to null likewise makes a repeated Dispose skip this
                        // block.
                        helpForm = null;
                    }

                    ClearStatusBox();

                    try
                    {
                        UICommandManager.Instance.TakeAwayIdle();
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                        Debug.Assert(false, ex.Message);
                    }

                    try
                    {
                        DisableFadeAnimationsAfterClose();
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                        Debug.Assert(false, ex.Message);
                    }

                    if (components != null)
                        components.Dispose();

                    MenuManager.Instance.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
