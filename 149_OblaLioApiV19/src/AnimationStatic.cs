/*
 * Forwards the public Animation calls to UserInterface.Animation through one cached instance.
 * Start checks its arguments on the calling thread and posts the real start to the main form
 * through BeginInvoke. Cancel, Stop and the getters forward directly, and IsPaused may be set only
 * while an animation runs.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V19
{
  internal class AnimationStatic : RemoteStatic
  {
    private static AnimationStatic instance;

    public static AnimationStatic Instance
    {
      get
      {
        // Created by SingleCall.Create on first read and reused afterwards.
        if (instance == null)
          instance = SingleCall.Create<AnimationStatic>();
        return instance;
      }
    }

    /// <inheritdoc cref="UserInterface.Animation.Start"/>
    public void Start(string message, Animator animator, ICollection<Command> allowedCommands, bool showProgress)
    {
      OblaLio.Api.V19.Argument.ObjectIsNotNull(@"message", message);
      OblaLio.Api.V19.Argument.ObjectIsNotNull(@"animator", animator);
      OblaLio.Api.V19.Argument.ObjectIsNotNull(@"allowedCommands", allowedCommands);
      ApplicationHelper.Instance.MainForm.BeginInvoke(new Task(
        delegate ()
        {
          // Command.Unwrap runs inside the posted delegate, so a problem with an element of
          // allowedCommands surfaces there rather than in the caller of Start.
          UserInterface.Animation.Start(message, new AnimatorWrapper(animator), OblaLio.Api.V19.Command.Unwrap(@"allowedCommands", allowedCommands), showProgress);
        }));
    }

    /// <inheritdoc cref="UserInterface.Animation.Cancel"/>
    public bool Cancel()
    {
      return UserInterface.Animation.Cancel();
    }

    /// <inheritdoc cref="UserInterface.Animation.Stop"/>
    public bool Stop()
    {
      return UserInterface.Animation.Stop();
    }

    /// <inheritdoc cref="UserInterface.Animation.IsPaused" />
    public bool IsPaused
    {
      set
      {
        // Setting either value while no animation runs throws InvalidOperationException, checked
        // before the no-change test.
        if (!IsAnimating)
          throw new System.InvalidOperationException(@"Cannot set IsPaused when IsAnimating is false.");
        if (value == UserInterface.Animation.IsPaused)
          return;
        // Pausing is applied at once on the calling thread, while unpausing is posted to the main
        // form instead.
        if (value)
          UserInterface.Animation.IsPaused = true;
        else
          ApplicationHelper.Instance.MainForm.BeginInvoke(new Task(
            delegate ()
            {
              UserInterface.Animation.IsPaused = false;
            }));
      }

      get
      {
        return UserInterface.Animation.IsPaused;
      }
    }

    /// <inheritdoc cref="UserInterface.Animation.IsAnimating"/>
    public bool IsAnimating
    {
      get
      {
        return UserInterface.Animation.IsAnimating;
      }
    }
  }
}
