using OblaLio.UserInterface;

namespace OblaLio.Api.V20
{
  internal static class AnimationResultHelper
  {
    public static AnimationResult ToExternal(this UserInterface.AnimationResult result)
    {
      switch (result)
      {
        case UserInterface.AnimationResult.Exhausted: return AnimationResult.Exhausted;
        case UserInterface.AnimationResult.Stopped: return AnimationResult.Stopped;
        case UserInterface.AnimationResult.Canceled: return AnimationResult.Canceled;
        // An unrecognised internal value is reported as Exhausted, so adding a new internal result
        // falls back to a normal completion.
        default: return AnimationResult.Exhausted;
      }
    }
  }
}
