using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Runs one animation at a time on the UI thread: a timer asks the animator for frame after
    /// frame until it answers -1 (exhausted), or until the animation is stopped or canceled. Any UI
    /// command other than the allowed ones stops it. While paused no frame is asked for.
    /// </summary>
    public static class Animation
    {
        // Time between two frames, in milliseconds.
        private const int FrameInterval = 10;

        private static Timer timer;
        private static IAnimator animator;
        private static ICollection<UICommand> allowedCommands;
        private static int frame;
        private static bool isPaused;

        public static bool IsAnimating
        {
            get { return animator != null; }
        }

        /// <summary>
        /// Pauses or resumes the running animation; with none running it stays false.
        /// </summary>
        public static bool IsPaused
        {
            get { return isPaused; }
            set { isPaused = value && IsAnimating; }
        }

        /// <summary>
        /// Starts driving the animator from frame 0. A running animation is stopped first. With
        /// showProgress the message shows in the status bar while the animation runs.
        /// </summary>
        public static void Start(string message, IAnimator animator, ICollection<UICommand> allowedCommands, bool showProgress)
        {
            Argument.IsNotNull("animator", animator);
            Stop();

            Animation.animator = animator;
            Animation.allowedCommands = allowedCommands ?? new List<UICommand>();
            frame = 0;
            isPaused = false;

            if (showProgress && !string.IsNullOrEmpty(message))
                Session.Current.StatusQueue.ReportStatus(message, StatusMessageType.Information);

            UICommandManager.Instance.CommandExecuting += OnCommandExecuting;
            timer = new Timer { Interval = FrameInterval };
            timer.Tick += OnTick;
            timer.Start();
        }

        /// <summary>
        /// Ends the running animation as canceled; false when none runs.
        /// </summary>
        public static bool Cancel()
        {
            return End(AnimationResult.Canceled);
        }

        /// <summary>
        /// Ends the running animation as stopped; false when none runs.
        /// </summary>
        public static bool Stop()
        {
            return End(AnimationResult.Stopped);
        }

        private static void OnTick(object sender, EventArgs e)
        {
            if (animator == null || isPaused)
                return;
            int result = animator.Advance(frame);
            if (result < 0)
            {
                End(AnimationResult.Exhausted);
                return;
            }
            frame++;
        }

        // A command that is not allowed during the animation stops it.
        private static void OnCommandExecuting(object sender, EventArgs e)
        {
            var command = sender as UICommand;
            if (command != null && !allowedCommands.Contains(command))
                Stop();
        }

        private static bool End(AnimationResult result)
        {
            IAnimator ended = animator;
            if (ended == null)
                return false;

            timer.Stop();
            timer.Tick -= OnTick;
            timer.Dispose();
            timer = null;
            UICommandManager.Instance.CommandExecuting -= OnCommandExecuting;
            animator = null;
            allowedCommands = null;
            isPaused = false;

            ended.Complete(result);
            return true;
        }
    }
}
