/*
 * Converts the scripting layer's feature-track state into the API's public enum, member by member,
 * for the three known states.
 */
using System;
using ScriptingFeatureTrackState = OblaLio.Scripting.FeatureTrackState;

namespace OblaLio.Api.V19
{
    internal static class FeatureTrackStateHelper
    {
        public static FeatureTrackState ToExternal(this ScriptingFeatureTrackState state)
        {
            switch (state)
            {
                case ScriptingFeatureTrackState.UpToDate:
                    return global::OblaLio.Api.V19.FeatureTrackState.UpToDate;
                case ScriptingFeatureTrackState.UpdateRequired:
                    return global::OblaLio.Api.V19.FeatureTrackState.UpdateRequired;
                case ScriptingFeatureTrackState.Error:
                    return global::OblaLio.Api.V19.FeatureTrackState.Error;
                default:
                    // Any other value, such as an integer cast to the enum, raises
                    // ArgumentOutOfRangeException instead of being mapped.
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }
    }
}
