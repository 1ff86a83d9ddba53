using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// Saved appearance of a part, with optional shortcut, projection and captured visibility.
    /// </summary>
    public interface IAppearanceState : IDocObject {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IAppearanceState> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to appearance states.
        /// </summary>
        AppearanceState Master { get; }
        IAppearanceState Original { get; }
        IAppearanceState GetOccurrence(IList<Instance> pathToMaster);
        IAppearanceState GetOccurrence(Instance instance);
        IAppearanceState GetOccurrence(IDocObject companionOcc);

        IPart Parent { get; }
        /// <summary>
        /// Null means no shortcut is assigned.
        /// </summary>
        int? Shortcut { get; set; }
        Matrix? Projection { get; set; }
        DefaultVisibility DefaultVisibility { get; set; }
        /// <summary>
        /// True after CaptureVisibility until DeleteVisibility.
        /// </summary>
        bool HasVisibility { get; }
        void CaptureVisibility();
        /// <summary>
        /// The argument sets visibility for objects the saved state does not cover.
        /// </summary>
        void RestoreVisibility(DefaultVisibility defaultVisibility);
        void DeleteVisibility();
    }
}
