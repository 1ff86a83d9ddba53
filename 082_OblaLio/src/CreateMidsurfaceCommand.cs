using System.Drawing;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes midsurface bodies between the face pairs of bodies.
    /// </summary>
    public class CreateMidsurfaceCommand
    {
        /// <summary>
        /// Where the midsurface bodies go: into the active component, or into the component of the
        /// body they are made from. The other spellings the tools and API versions use are aliases
        /// of these two, so that a cast from an API version's CreationLocation (0, 1) keeps its
        /// meaning.
        /// </summary>
        public enum CreationLocation
        {
            ActiveComponent = 0,
            SameComponent = 1,
            InActivePart = ActiveComponent,
            ActivePart = ActiveComponent,
            OwnerComponent = ActiveComponent,
            NewBody = ActiveComponent,
            ReplaceOriginal = ActiveComponent,
            InsertBeforeCurrent = ActiveComponent,
            InSamePart = SameComponent,
            SamePart = SameComponent,
            SourceFace = SameComponent,
            OriginalBody = SameComponent,
            WithinGroup = SameComponent,
            MidSurface = SameComponent
        }

        /// <summary>
        /// The color of the faces on the first side of a pair.
        /// </summary>
        public static readonly Color ColorA = Color.DodgerBlue;

        /// <summary>
        /// The color of the faces on the second side of a pair.
        /// </summary>
        public static readonly Color ColorB = Color.Orange;

        /// <summary>
        /// The color midsurface bodies are shown in while the tool runs.
        /// </summary>
        public static readonly Color MidsurfaceDisplayColor = Color.Green;
    }
}
