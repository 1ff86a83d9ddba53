/*
 * Gives callers a way to run frame-by-frame animations through the user-interface animation
 * engine. Callers subclass Animator, and the static Animation methods forward to a singleton
 * AnimationStatic. AnimationStatic checks the arguments on the calling thread and then posts the
 * real start to the main form with BeginInvoke. Inside that posted task each animator is wrapped
 * in an AnimatorWrapper, so the engine can call Advance for each frame and Complete at the end.
 * Complete turns the engine's result into this API's AnimationResult and raises the Completed
 * event. Pausing takes effect at once, while resuming is queued to the main form.
 */
namespace OblaLio.Api.V23
{
    using System.Collections.Generic;
    using SU = OblaLio.UserInterface;
    
    public abstract class Animator : OblaLio.Api.V23.KeepAliveObject
    {
        /// <summary>
        /// Called by the engine through AnimatorWrapper.Advance with the frame number; the returned
        /// int goes back to the engine unchanged.
        /// </summary>
        public abstract int Advance(int frame);
        
        public event System.EventHandler<OblaLio.Api.V23.AnimationCompletedEventArgs> Completed;
        
        /// <summary>
        /// Reached from AnimatorWrapper.Complete. The handler is copied to a local before the null
        /// test so that a subscriber removed on another thread between the test and the call cannot
        /// cause a null reference.
        /// </summary>
        protected internal virtual void OnCompleted(OblaLio.Api.V23.AnimationCompletedEventArgs args)
        {
            System.EventHandler<OblaLio.Api.V23.AnimationCompletedEventArgs> handler = this.Completed;
            if ((handler != null))
            {
                handler(this, args);
            }
        }
    }
    
    [System.SerializableAttribute()]
    public class AnimationCompletedEventArgs : System.EventArgs
    {
        private readonly OblaLio.Api.V23.AnimationResult result;
        
        public AnimationCompletedEventArgs(OblaLio.Api.V23.AnimationResult result)
        {
            this.result = result;
        }
        
        public OblaLio.Api.V23.AnimationResult Result
        {
            get
            {
                return this.result;
            }
        }
    }
    
    internal static class AnimationResultHelper
    {
        /// <summary>
        /// Maps engine results to the public enum by name. Any value not listed falls to the
        /// default and reports Exhausted rather than throwing, so a new engine result needs its own
        /// case here to be told apart.
        /// </summary>
        public static OblaLio.Api.V23.AnimationResult ToExternal(this SU.AnimationResult result)
        {
            switch (result)
            {
                case SU.AnimationResult.Exhausted:
                    return OblaLio.Api.V23.AnimationResult.Exhausted;
                case SU.AnimationResult.Stopped:
                    return OblaLio.Api.V23.AnimationResult.Stopped;
                case SU.AnimationResult.Canceled:
                    return OblaLio.Api.V23.AnimationResult.Canceled;
                default:
                    return OblaLio.Api.V23.AnimationResult.Exhausted;
            }
        }
    }
    
    public static class Animation
    {
        /// <summary>
        /// Every public member goes through this one lazily created AnimationStatic, so all of them
        /// share the same state.
        /// </summary>
        private static OblaLio.Api.V23.AnimationStatic Static
        {
            get
            {
                return OblaLio.Api.V23.AnimationStatic.Instance;
            }
        }
        
        /// <summary>
        /// Overloads that have no showProgress argument pass true. The params array is passed where
        /// an ICollection is expected, which works because arrays implement it, so all four
        /// overloads end in AnimationStatic.Start.
        /// </summary>
        public static void Start(string message, OblaLio.Api.V23.Animator animator, params OblaLio.Api.V23.Command[] allowedCommands)
        {
            Animation.Static.Start(message, animator, allowedCommands, true);
        }
        
        public static void Start(string message, OblaLio.Api.V23.Animator animator, System.Collections.Generic.ICollection<OblaLio.Api.V23.Command> allowedCommands)
        {
            Animation.Static.Start(message, animator, allowedCommands, true);
        }
        
        public static void Start(string message, OblaLio.Api.V23.Animator animator, bool showProgress, params OblaLio.Api.V23.Command[] allowedCommands)
        {
            Animation.Static.Start(message, animator, allowedCommands, showProgress);
        }
        
        public static void Start(string message, OblaLio.Api.V23.Animator animator, bool showProgress, System.Collections.Generic.ICollection<OblaLio.Api.V23.Command> allowedCommands)
        {
            Animation.Static.Start(message, animator, allowedCommands, showProgress);
        }
        
        /// <summary>
        /// Unlike Start, Cancel and Stop call the engine at once on the caller's thread and return
        /// its answer.
        /// </summary>
        public static bool Cancel()
        {
            return Animation.Static.Cancel();
        }
        
        public static bool Stop()
        {
            return Animation.Static.Stop();
        }
        
        /// <summary>
        /// Setting this throws InvalidOperationException when no animation is running; the rules
        /// are in AnimationStatic.IsPaused.
        /// </summary>
        public static bool IsPaused
        {
            get
            {
                return Animation.Static.IsPaused;
            }
            set
            {
                Animation.Static.IsPaused = value;
            }
        }
        
        public static bool IsAnimating
        {
            get
            {
                return Animation.Static.IsAnimating;
            }
        }
    }
    
    internal class AnimatorWrapper : SU.IAnimator
    {
        private readonly OblaLio.Api.V23.Animator animator;
        
        public AnimatorWrapper(OblaLio.Api.V23.Animator animator)
        {
            this.animator = animator;
            // The wrapper is only built inside the posted start task, so this KeepAlive call runs
            // on the main form's thread, before the engine receives the wrapper.
            OblaLio.Api.V23.Api.KeepAlive(animator, true);
        }
        
        public int Advance(int frame)
        {
            return this.animator.Advance(frame);
        }
        
        public void Complete(SU.AnimationResult result)
        {
            // Translates the engine's result and raises the animator's Completed event with it.
            this.animator.OnCompleted(new OblaLio.Api.V23.AnimationCompletedEventArgs(result.ToExternal()));
        }
    }
    
    internal class AnimationStatic : OblaLio.Api.V23.RemoteStatic
    {
        private static OblaLio.Api.V23.AnimationStatic instance;
        
        public static OblaLio.Api.V23.AnimationStatic Instance
        {
            get
            {
                // Created on first access by SingleCall.Create and reused after that.
                return instance ?? (instance = SingleCall.Create<AnimationStatic>());
            }
        }
        
        public void Start(string message, OblaLio.Api.V23.Animator animator, System.Collections.Generic.ICollection<OblaLio.Api.V23.Command> allowedCommands, bool showProgress)
        {
            // These checks run on the caller's thread, so a null argument throws to the caller.
            // Command.Unwrap runs later inside the posted task, so any error it raises happens on
            // the main form's thread.
            OblaLio.Api.V23.Argument.ObjectIsNotNull("message", message);
            OblaLio.Api.V23.Argument.ObjectIsNotNull("animator", animator);
            OblaLio.Api.V23.Argument.ObjectIsNotNull("allowedCommands", allowedCommands);
            // BeginInvoke queues the start and returns without waiting. Right after Start returns,
            // IsAnimating may still be false until the queued task has run.
            OblaLio.ApplicationHelper.Instance.MainForm.BeginInvoke(new OblaLio.Api.V23.Task(() => 
            {
                SU.Animation.Start(message, new OblaLio.Api.V23.AnimatorWrapper(animator), OblaLio.Api.V23.Command.Unwrap("allowedCommands", allowedCommands), showProgress);
            }));
        }
        
        public bool Cancel()
        {
            return SU.Animation.Cancel();
        }
        
        public bool Stop()
        {
            return SU.Animation.Stop();
        }
        
        public bool IsPaused
        {
            get
            {
                return SU.Animation.IsPaused;
            }
            set
            {
                if (!this.IsAnimating)
                {
                    throw new System.InvalidOperationException("Cannot set IsPaused when IsAnimating is false.");
                }
                // Setting the value it already has does nothing. Pausing is applied directly.
                // Resuming is queued to the main form, so after IsPaused = false the getter can
                // still return true until that task runs.
                if ((value == SU.Animation.IsPaused))
                {
                    return;
                }
                if (value)
                {
                    SU.Animation.IsPaused = true;
                    return;
                }
                OblaLio.ApplicationHelper.Instance.MainForm.BeginInvoke(new OblaLio.Api.V23.Task(() => 
                {
                    SU.Animation.IsPaused = false;
                }));
            }
        }
        
        public bool IsAnimating
        {
            get
            {
                return SU.Animation.IsAnimating;
            }
        }
    }
    
    /// <summary>
    /// Its setters are internal, so code outside this assembly can only read the values. Because it
    /// is a struct, a default instance has Codec 0 and null strings.
    /// </summary>
    [System.SerializableAttribute()]
    public struct VideoCodec
    {
        public int Codec
        {
            get;
            internal set;
        }
        
        public string Name
        {
            get;
            internal set;
        }
        
        public string Description
        {
            get;
            internal set;
        }
    }
}
