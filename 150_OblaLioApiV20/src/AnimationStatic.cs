using System.Collections.Generic;

namespace OblaLio.Api.V20
{
  /// <summary>
  /// The main-domain side of <see cref="Animation"/> (as V19's), with what V20 calls: starting an animation.
  /// </summary>
  internal class AnimationStatic : RemoteStatic
  {
    private static AnimationStatic instance;

    public static AnimationStatic Instance
    {
      get
      {
        // Created lazily with no lock, so two threads reaching this at once could each create an
        // instance.
        if (instance == null)
          instance = SingleCall.Create<AnimationStatic>();
        return instance;
      }
    }

    /// <summary>
    /// V20 names no commands to allow while animating, so none is: any command stops the animation.
    /// </summary>
    public void Start(string message, Animator animator, bool showProgress)
    {
      // Arguments are checked on the calling thread, so a bad argument throws here rather than
      // later on the main thread.
      OblaLio.Api.V20.Argument.ObjectIsNotNull(@"message", message);
      OblaLio.Api.V20.Argument.ObjectIsNotNull(@"animator", animator);
      // The start is queued on the main form, so Start returns before the animation begins.
      ApplicationHelper.Instance.MainForm.BeginInvoke(new Task(
        delegate ()
        {
          // A new wrapper is made on each start; it keeps the animator alive until completion.
          UserInterface.Animation.Start(message, new AnimatorWrapper(animator), new List<OblaLio.UICommands.UICommand>(), showProgress);
        }));
    }
  }
}
