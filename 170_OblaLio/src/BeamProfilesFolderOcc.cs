/*
 * Wraps a beam-profiles folder as it appears under a given instance, casting the base occurrence's
 * Original, Master and Parent back to their folder and part types. Its profile list is the
 * original folder's profiles mapped to occurrences through GetOccurrences, and CreateOccurrence
 * wraps this occurrence again for a further instance.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class BeamProfilesFolderOcc : Occurrence, IBeamProfilesFolderOcc
    {
        /// <summary>
        /// creates a new BeamProfilesFolder occurrence.
        /// </summary>
        public BeamProfilesFolderOcc(IInstance instance,
                                   IBeamProfilesFolder eval)
            : base(instance, eval)
        {
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BeamProfilesFolderOcc(instance, this);
        }

        public new IBeamProfilesFolder Original
        {
            get { return (IBeamProfilesFolder)base.Original; }
        }

        public new IBeamProfilesFolder Master
        {
            get { return (IBeamProfilesFolder)base.Master; }
        }

        public new IMoniker<IBeamProfilesFolder> Moniker
        {
            get { return GetMoniker<IBeamProfilesFolder>(Context); }
        }

        public new IMoniker<IBeamProfilesFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBeamProfilesFolder>(sourceContext);
        }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        /// <summary>
        /// Recomputed on each call from the original folder, so it follows later changes to the
        /// part.
        /// </summary>
        public ICollection<IEvaluation> GetBeamProfiles()
        {
            return GetOccurrences(Original.GetBeamProfiles());
        }
    }
}
