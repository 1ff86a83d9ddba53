/*
 * Maps each scripting feature track state to the public enum member of the same name.
 */
using System;

namespace OblaLio.Api.V23
{
  internal static class FeatureTrackStateHelper
  {
    public static FeatureTrackState ToExternal(this OblaLio.Scripting.FeatureTrackState state)
    {
      switch (state)
      {
        case OblaLio.Scripting.FeatureTrackState.UpToDate: return FeatureTrackState.UpToDate;
        case OblaLio.Scripting.FeatureTrackState.UpdateRequired: return FeatureTrackState.UpdateRequired;
        case OblaLio.Scripting.FeatureTrackState.Error: return FeatureTrackState.Error;
        // Any value other than the three known states throws, carrying the unexpected value.
        default: throw new ArgumentOutOfRangeException("state", state, null);
      }
    }
  }
}
