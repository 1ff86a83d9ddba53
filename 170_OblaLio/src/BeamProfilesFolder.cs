/*
 * Represents a part's beam-profiles folder: its contents are the part's components whose source
 * part is of the beam-profiles type, recomputed from the parent part on every call instead of
 * being stored. Its moniker is built only from the parent part's moniker, so the folder's identity
 * follows the part. Copies under instances are made through BeamProfilesFolderOcc.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class BeamProfilesFolder : ImplicitEvaluation<IBeamProfilesFolder>, IBeamProfilesFolder
    {
        bool deleted;
        public BeamProfilesFolder(IPart parent, bool isSubFolder)
            : base(parent)
        {
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new BeamProfilesFolderMoniker<TEvaluation>(Parent.Moniker);
        }

        public new IMoniker<IBeamProfilesFolder> Moniker
        {
            get { return GetMoniker<IBeamProfilesFolder>(Context); }
        }

        public new IMoniker<IBeamProfilesFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBeamProfilesFolder>(sourceContext);
        }

        public IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        /// <summary>
        /// Gets the list of all beam profiles present in the Part
        /// </summary>
        public ICollection<IEvaluation> GetBeamProfiles()
        {
            IPart part = Parent;
           List<IEvaluation> children = new List<IEvaluation>();
            children.AddRange(GetBeamProfiles(part));
            return children;
        }

        /// <summary>
        /// Filters lazily, skipping each component whose source occurrence is null or not a
        /// beam-profiles part, so the result reflects the components at the moment it is
        /// enumerated.
        /// </summary>
        public static IEnumerable<IEvaluation> GetBeamProfiles(IPart part)
        {
            foreach (IComponent child in part.Components)
            {
                IPart source = child.SourceOccurrence;
                if (source == null || source.Type != PartType.BeamProfiles) { continue; }
                yield return child;
            }
        }

        public new void Update()
        {
            base.Update();
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BeamProfilesFolderOcc(instance, this);
        }

        public override void Delete()
        {
            // GetBeamProfiles() returns a copied list, so deleting children here does not disturb
            // the enumeration of the part's components; the folder is marked deleted only after
            // every child is deleted.
            foreach (IEvaluation childinc in GetBeamProfiles())
                childinc.Delete();

            deleted = true;
        }

        public bool IsDeleted
        {
            get { return Parent.IsDeleted || deleted; }
        }
    }
}
