using System.Collections.Generic;

namespace OblaLio.Api.V19
{
  /// <include file='doc.xml' path='doc/class[@name="AnimationHelper"]/*' />
  public static class Animation
  {
    private static AnimationStatic Static
    {
      get { return AnimationStatic.Instance; }
    }

    /// <summary>
    /// Animates the application using this <see cref="Animator"/>.
    /// This asynchronously invokes <see cref="UserInterface.Animation.Start"/>.
    /// </summary>
    /// <param name="message">
    /// The message to display while running. This is typically the command name.
    /// </param>
    /// <param name="commands">
    /// The commands that are allowed to execute while animating.
    /// The animation automatically stops when any other command is executed.
    /// </param>
    /// <param name="animator">
    /// The animator to drive animation.
    /// </param>
    /// <see cref="Start(string, Animator, bool, ICollection{Command})"/>
    public static void Start(string message, Animator animator, params Command[] allowedCommands)
    {
      // This overload always shows progress, so it behaves like the showProgress overload called
      // with true.
      Static.Start(message, animator, allowedCommands, true);
    }

    /// <summary>
    /// Animates the application using this <see cref="Animator"/>.
    /// This asynchronously invokes <see cref="UserInterface.Animation.Start"/>.
    /// </summary>
    /// <param name="message">
    /// The message to display while running. This is typically the command name.
    /// </param>
    /// <param name="commands">
    /// The commands that are allowed to execute while animating.
    /// The animation automatically stops when any other command is executed.
    /// </param>
    /// <param name="animator">
    /// The animator to drive animation.
    /// </param>
    /// <see cref="Start(string, Animator, bool, ICollection{Command})"/>
    public static void Start(string message, Animator animator, ICollection<Command> allowedCommands)
    {
      // This overload always shows progress, so it behaves like the showProgress overload called
      // with true.
      Static.Start(message, animator, allowedCommands, true);
    }

    /// <summary>
    /// Animates the application using this <see cref="Animator"/>.
    /// The <see cref="Animator" /> will repeated call until it returns completed.
    /// <see cref="Advance"/>
    /// </summary>
    /// <param name="message">
    /// The message to display while running. This is typically the command name.
    /// </param>
    /// <param name="animator">
    /// The animator to drive animation.
    /// </param>
    /// <param name="showProgress">
    /// If true, shows a progress indicator on the Status Bar during animation.
    /// </param>
    /// <param name="commands">
    /// The commands that are allowed to execute while animating.
    /// The animation automatically stops when any other command is executed.
    /// </param>
    public static void Start(string message, Animator animator, bool showProgress, params Command[] allowedCommands)
    {
      // A params call with no commands passes an empty array, which passes the not-null check, so
      // no other command is allowed.
      Static.Start(message, animator, allowedCommands, showProgress);
    }

    /// <summary>
    /// Animates the application using this <see cref="Animator"/>.
    /// The <see cref="Animator" /> will repeated call until it returns completed.
    /// <see cref="Advance"/>
    /// </summary>
    /// <param name="message">
    /// The message to display while running. This is typically the command name.
    /// </param>
    /// <param name="animator">
    /// The animator to drive animation.
    /// </param>
    /// <param name="showProgress">
    /// If true, shows a progress indicator on the Status Bar during animation.
    /// </param>
    /// <param name="commands">
    /// The commands that are allowed to execute while animating.
    /// The animation automatically stops when any other command is executed.
    /// </param>
    public static void Start(string message, Animator animator, bool showProgress, ICollection<Command> allowedCommands)
    {
      // A null collection is rejected with an argument error before anything is queued.
      Static.Start(message, animator, allowedCommands, showProgress);
    }

    /// <summary>
    /// Cancels an ongoing animation, invoking the <see cref="Animator.Completed"/>
    /// event with an result of <see cref="AnimationResult.Canceled"/>.
    /// </summary>
    /// <returns>
    /// True if animation was cancelled, or
    /// false if no animation was in progress when called.
    /// </returns>
    public static bool Cancel()
    {
      // Runs synchronously on the calling thread, unlike Start, which is queued.
      return Static.Cancel();
    }

    /// <summary>
    /// Stops an ongoing animation, invoking the <see cref="Animator.Completed"/>
    /// event with an result of <see cref="AnimationResult.Stopped"/>.
    /// </summary>
    /// <returns>
    /// True if animation was stopped, or
    /// false if no animation was in progress when called.
    /// </returns>
    public static bool Stop()
    {
      return Static.Stop();
    }

    /// <summary>
    /// Gets or sets whether the animation is paused.
    /// </summary>
    public static bool IsPaused
    {
      // Throws InvalidOperationException when no animation is active.
      set { Static.IsPaused = value; }
      get { return Static.IsPaused; }
    }

    /// <summary>
    /// Gets whether the animation is active.
    /// </summary>
    public static bool IsAnimating
    {
      get { return Static.IsAnimating; }
    }
  }
}
