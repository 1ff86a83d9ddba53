/*
 * Builds status-bar texts for selections, preselection, measurements and cursor coordinates, and
 * drives updates of the status text. An idle dispatcher timer pushes the active tool's hint to the
 * main form, while a one-shot Windows Forms timer marks a temporary override of the status bar
 * until its delay elapses. The status text itself lives in GraphicsSceneContext.StatusTextView,
 * and UpdateStatusText raises StatusChanged before clearing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Threading;
using OblaLio;
using OblaLio.UserInterface;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.ViewModels.Status
{
    public static class StatusBarHelper
    {
        /// <summary>
        /// Returns an empty string when there is no window or root context; otherwise names the
        /// selections held in the given bucket.
        /// </summary>
        public static String GetSelectionDisplayLabel(IInteractionWindow window, SelectionBucket selectionBucket, bool includeComponentNames)
        {
            if(window == null)return string.Empty;
            var context = window.RootContext;

            if(context == null)return string.Empty;
            return NameHelper.CreateList(context.BucketSelections[selectionBucket], includeComponentNames);
        }

        public static String GetPreselectionDisplayLabel(IInteractionWindow window)
        {
            if (window == null) return string.Empty;
            var context = window.RootContext;
            if (context == null) return string.Empty;
            return NameHelper.CreateSingleLabel(context.Preselection);
        }

        internal static String GetMeasurementDisplayLabel(IInteractionWindow window, SelectionBucket selectionBucket)
        {
            
            if(window == null)return string.Empty;
            var context = window.RootContext;

            if (context == null) return string.Empty;
            return MeasureToolHelper.GetMeasurementofEntities(context, context.BucketSelections[selectionBucket]);
        }

        /// <summary>
        /// Three cases: with no coordinates, returns the primary-bucket measurement when the
        /// measure tool is active and null otherwise; with coordinates, a mouse click gives null
        /// and anything else gives the coordinate label for the active tool's context.
        /// </summary>
        public static String GetQuickMeasurementDisplayLabel(IInteractionWindow window, bool isMouseClick)
        {

            var provide_info = MainForm.GetCoordinateProvider(window);
            if (provide_info == null || !provide_info.Coordinates.HasValue)
            {
	            if (window.ViewManipulation == ViewManipulation.MeasureTool)
	            {
		            return GetMeasurementDisplayLabel(window, SelectionBucket.Primary);
	            }
	            return null;
            }
            if (isMouseClick) return null;
            return SketchTool.GetCoordinatesStatusLabel(provide_info.Coordinates, window.ActiveTool.InteractionHandler.CurrentContext);
        }

        public static event PropertyChangedEventHandler StatusChanged;

        public static string StatusText
        {
            get
            {
                return GraphicsSceneContext.StatusTextView;
            }
        }

        internal static void UpdateStatusText(object sender)
        {
            // Handlers are raised before the text is cleared, so a handler that reads StatusText
            // sees the value that triggered the event.
            if (StatusChanged != null)
                StatusChanged(sender, new PropertyChangedEventArgs("StatusText"));
            GraphicsSceneContext.StatusTextView = string.Empty;
        }

        private static void UpdateOnIdle(IInteractionWindow window)
        {
            var tool = window.ActiveTool as IHasToolHints;
            if (tool != null)
            {
                var hintText = tool.Hint;
                // Skips when the hint already matches the status text, or when there is no hint
                // and the text is already the default, so an unchanged hint is not set again on
                // every tick.
                if (hintText == StatusText || (hintText == null && StatusText == MainForm.DefaultStatusText))
                    return;

                try
                {
                    // If the read lock cannot be had within its timeout, or anything else throws,
                    // the exception is swallowed and the next tick tries again.
                    using (new Document.TraversalLock(LockType.Read, 100))
                    {
                        // An empty hint is passed on as null.
                        ApplicationHelper.Instance.IMainForm.SetStatusText(string.IsNullOrEmpty(hintText) ? null : hintText, true);
                    }
                }
                catch (LockTimeoutException)
                {
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Whether a timed override covers the status bar alone or the view as well.
        /// </summary>
        internal enum StatusBarOverrideState
        {
            NoOverride = 0,
            OverridingStatusBarOnly,
            OverridingStatusBarAndView
        }

        private static System.Windows.Threading.DispatcherTimer idleTimer;
        private static System.Windows.Forms.Timer statusBarTimer;
        internal static StatusBarOverrideState OverrideState { get; private set; }

        internal static bool StateIsNoOverride()
        {
            return OverrideState == StatusBarOverrideState.NoOverride;
        }

        internal static void StartIdleTimer(Dispatcher dispatcher)
        {
            if (dispatcher != null)
            {
                // Fires every 250 ms at application-idle priority on the given dispatcher, each
                // time using whichever window is active at that tick.
                idleTimer = new DispatcherTimer(
                    TimeSpan.FromMilliseconds(250),
                    DispatcherPriority.ApplicationIdle,
                    (s, e) =>
                    {
                        UpdateOnIdle(InteractionWindow.ActiveWindow);
                    }
                    , dispatcher);

                idleTimer.Start();
            }
        }

        internal static void StopIdleTimer()
        {
            if (idleTimer == null)
                return;
            idleTimer.Stop();
            idleTimer = null;
        }

        internal static void SetupStatusBarTimer(int delay, bool showInView)
        {
            // Any running override timer is stopped first, so a new call restarts the delay; the
            // override state then stays set for delay milliseconds.
            StopStatusBarTimer();
            statusBarTimer = new System.Windows.Forms.Timer();
            statusBarTimer.Interval = delay;
            statusBarTimer.Tick += statusBarTimer_Tick;
            statusBarTimer.Start();
            OverrideState = showInView ?
                StatusBarOverrideState.OverridingStatusBarAndView :
                StatusBarOverrideState.OverridingStatusBarOnly;
        }
        /// <summary>
        /// Clears the override and disposes the timer, so it acts only once.
        /// </summary>
        private static void statusBarTimer_Tick(object sender, EventArgs e)
        {
            OverrideState = StatusBarOverrideState.NoOverride;
            StopStatusBarTimer();
        }

        /// <summary>
        /// Unhooks the handler before disposing and nulls the field, so calling this with no timer
        /// does nothing.
        /// </summary>
        private static void StopStatusBarTimer()
        {
            if (statusBarTimer != null)
            {
                statusBarTimer.Stop();
                statusBarTimer.Tick -= statusBarTimer_Tick;
                statusBarTimer.Dispose();
                statusBarTimer = null;
            }
        }
    }
}
