/*
 * Section planes are interned per evaluation space. Create maps the space and plane back to the
 * master space through the inverse of the occurrence transform, reuses a SectionPlane there with
 * the same parent and an equal plane form or makes a new one, then returns it transformed into the
 * caller's occurrence. CleanupCache drops entries for spaces that are deleted or whose document
 * was removed.
 */
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class SectionPlane : ImplicitEvaluation<ISectionPlane>, ISectionPlane, IEvaluation, IDeleteStateProvider,
                                IHasMoniker<IEvaluation>
    {
        private static bool EqualSections(SectionPlane a, SectionPlane b) =>
            a.Parent == b.Parent && OblaLio.Geometry.Plane.EqualForms(a.plane, b.plane);

        public static ISectionPlane Create(IEvalSpace space, IPlane plane)
        {
            var comp = OccurrenceTransform.GetTransformFromMaster(space);
            var masterSpace = comp.Inverse.GetTransformedVersion<IEvalSpace>(space);
            var masterPlane = plane.CreateTransformedCopy(ComponentHelper.GetMatrix(comp.Inverse));
            // The lookup predicate and EqualSections both compare parent and plane form, so two
            // requests for the same plane in one master space yield the same object.
            var master =
                sections.DemandValue(masterSpace,
                                     s => s.Parent == masterSpace &&
                                          OblaLio.Geometry.Plane.EqualForms(s.plane, masterPlane),
                                     k => new SectionPlane(masterSpace, masterPlane));
            return comp.GetTransformedVersion<ISectionPlane>(master);
        }

        private static readonly WeakMultiValueDictionary<IEvalSpace, SectionPlane> sections =
            new WeakMultiValueDictionary<IEvalSpace, SectionPlane>(EqualSections);

        private readonly IPlane plane;

        private SectionPlane(IEvalSpace parent, IPlane plane) : base(parent)
        {
            this.plane = plane;
        }

        public override IOccurrence CreateOccurrence(IInstance instance) =>
            new SectionPlaneOcc((ITransformInstance)instance, this);
        public IPlane Plane => this.plane;
        public new IEvalSpace Parent
        {
            get => (IEvalSpace)base.Parent;
            set => base.Parent = value;
        }

        /// <summary>
        /// Deletion follows the owning space; the plane keeps no deleted state of its own.
        /// </summary>
        public bool IsDeleted => ((IDeleteStateProvider)this.Parent).IsDeleted;

        public static void CleanupCache()
        {
            // Keys are copied to an array first so RemoveKey does not change the collection being
            // walked.
            foreach (var key in CollectionHelper.ToArray(sections.Keys))
            {
                if (((IDeleteStateProvider)key).IsDeletedOrDocumentRemoved)
                {
                    sections.RemoveKey(key);
                }
            }
            sections.Compact();
        }
    }
}
