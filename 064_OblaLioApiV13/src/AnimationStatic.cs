using System;
using System.Collections.Generic;

namespace OblaLio.Api.V13
{
    public static class Animation
    {
        /// <summary>
        /// Every member below delegates to this shared instance.
        /// </summary>
        static AnimationStatic Static
        {
            get { return AnimationStatic.Instance; }
        }

        /// <summary>
        /// Starts an animation
        /// </summary>
        /// <param name="message">
        /// A message to be displayed to the user (e.g., Processing...)
        /// </param>
        /// <param name="animator">
        /// An animator instance that will be called back repeatedly
        /// until you report that it is done
        /// </param>
        /// <param name="allowedCommands">
        /// Specifies which commands can be executed while the animation is running
        /// </param>
        public static void Start(string message, Animator animator,
            params Command[] allowedCommands)
        {
            // The params array is passed as the collection overload's argument, so calling with no
            // commands gives an empty collection, not null.
            Static.Start(message, animator, allowedCommands);
        }

        /// <summary>
        /// Starts an animation
        /// </summary>
        /// <param name="message">
        /// A message to be displayed to the user (e.g., Processing...)
        /// </param>
        /// <param name="animator">
        /// An animator instance that will be called back repeatedly
        /// until you report that it is done
        /// </param>
        /// <param name="allowedCommands">
        /// Specifies which commands can be executed while the animation is running.
        /// </param>
        public static void Start(string message, Animator animator,
            ICollection<Command> allowedCommands)
        {
            Static.Start(message, animator, allowedCommands);
        }

        /// <summary>
        /// Stops the current animation. Canceling the animation means
        /// that you are abandoning the entire animation operation.
        /// For example, the app will undo the changes you made to the original model.
        /// </summary>
        public static bool Cancel()
        {
            return Static.Cancel();
        }

        /// <summary>
        /// Stops the current animation. Stopping directs the app to end the animation and leave the animation results in place.
        /// </summary>
        public static bool Stop()
        {
            return Static.Stop();
        }

        /// <summary>
        /// Pauses or resumes the current animation.
        /// </summary>
        public static bool IsPaused
        {
            get { return Static.IsPaused; }
            set { Static.IsPaused = value; }
        }

        /// <summary>
        /// Gets a Boolean value that determines whether the application
        /// is running an animation.
        /// </summary>
        /// <value>
        /// <c>true</c> if the app is running an animation; otherwise, <c>false</c>.
        /// </value>
        public static bool IsAnimating
        {
            get { return Static.IsAnimating; }
        }
    }

    /// <summary>
    /// Forwards the public Animation calls to the UI animation; only Start and resuming go through
    /// BeginInvoke, the rest read or write state directly.
    /// </summary>
    class AnimationStatic : RemoteStatic
    {
        static AnimationStatic instance;

        public static AnimationStatic Instance
        {
            // Lazily created on first use and cached; the null check and assignment are not
            // synchronized, so two threads racing here may each create one.
            get { return instance ?? (instance = SingleCall.Create<AnimationStatic>()); }
        }

        public void Start(string message, Animator animator, ICollection<Command> allowedCommands)
        {
            // All three arguments are checked before anything is queued, so a null fails on the
            // caller's thread rather than later inside the queued task.
            Argument.ObjectIsNotNull("message", message);
            Argument.ObjectIsNotNull("animator", animator);
            Argument.ObjectIsNotNull("allowedCommands", allowedCommands);

            // The start is queued with BeginInvoke, so this returns before the animation begins;
            // IsAnimating can still read false right after Start. The final true argument is
            // passed through to the UI animation.
            InvokeHelper.BeginInvoke(new Task(() =>
                OblaLio.UserInterface.Animation.Start(message, new AnimatorWrapper(animator),
                    Command.Unwrap("allowedCommands", allowedCommands), true)));
        }

        public bool Cancel()
        {
            return OblaLio.UserInterface.Animation.Cancel();
        }

        public bool Stop()
        {
            return OblaLio.UserInterface.Animation.Stop();
        }

        public bool IsPaused
        {
            get { return OblaLio.UserInterface.Animation.IsPaused; }
            set
            {
                // Pausing or resuming only makes sense while an animation runs, so setting the
                // flag when nothing is animating throws instead of being ignored.
                if (!IsAnimating)
                    throw new InvalidOperationException("Cannot set IsPaused when IsAnimating is false.");

                // Setting the value it already has returns early, so no redundant resume is ever
                // queued.
                if (value == OblaLio.UserInterface.Animation.IsPaused)
                    return;

                // Pausing is applied directly on the calling thread and takes effect at once.
                if (value)
                {
                    OblaLio.UserInterface.Animation.IsPaused = true;
                    return;
                }

                // Resuming is queued with BeginInvoke rather than applied inline, so the animation
                // restarts on the thread that runs the UI animation, not on the caller's thread;
                // the setter may return before the animation has resumed.
                InvokeHelper.BeginInvoke(new Task(() => OblaLio.UserInterface.Animation.IsPaused = false));
            }
        }

        public bool IsAnimating
        {
            get { return OblaLio.UserInterface.Animation.IsAnimating; }
        }
    }
}
