/*
 * Represents a general note shoulder handle box as it appears inside a transformed instance, by
 * delegating every query to the master. Locations are computed by the master and then moved into
 * this occurrence's space with TransformFromMaster. References to the parent, the presentation and
 * the note are mapped to their equivalent occurrences, so callers stay within the same instance.
 * The parent cannot be set through an occurrence.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio
{
    public class GeneralNoteShoulderHandleBoxOcc : TransformOcc, IGeneralNoteShoulderHandleBoxOcc, IOccurrence<IGeneralNoteShoulderHandleBox>, IOccurrence, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOccurrence>, IGeneralNoteShoulderHandleBox
    {
        public GeneralNoteShoulderHandleBoxOcc(ITransformInstance instance, IGeneralNoteShoulderHandleBox original) : 
                base(instance, original)
        {
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new GeneralNoteShoulderHandleBoxOcc(((ITransformInstance)(instance)), this);
        }

        /// <summary>
        /// The master computes the point in its own frame for the same expansion, and the transform
        /// then places it in this occurrence's space.
        /// </summary>
        public Point3D GetLocation(double expansion)
        {
            return (this.TransformFromMaster * this.Master.GetLocation(expansion));
        }

        public Point3D GetOppositeLocation(double expansion)
        {
            return (this.TransformFromMaster * this.Master.GetOppositeLocation(expansion));
        }

        public IGeneralNoteShoulderHandleBox Original
        {
            get
            {
                return ((IGeneralNoteShoulderHandleBox)(base.Original));
            }
        }

        public IGeneralNoteShoulderHandleBox Master
        {
            get
            {
                return ((IGeneralNoteShoulderHandleBox)(base.Master));
            }
        }

        IAnnotation IGeneralNoteShoulderHandleBox.Parent
        {
            get
            {
                return this.GetEquivalentOccurrence<IAnnotation>(this.Master.Parent);
            }
            // The parent is always derived from the master, so assigning it through the occurrence
            // throws NotSupportedException.
            set
            {
                throw new System.NotSupportedException();
            }
        }

        public IDimensionPresentation DimensionPresentation
        {
            get
            {
                return this.GetEquivalentOccurrence<IDimensionPresentation>(this.Master.DimensionPresentation);
            }
        }

        /// <summary>
        /// Returned unchanged because a side choice is not geometry and needs no transform.
        /// </summary>
        public DimensionShoulderPosition PositionSide
        {
            get
            {
                return this.Master.PositionSide;
            }
        }

        public INote Note
        {
            get
            {
                return this.GetEquivalentOccurrence<INote>(this.Master.Note);
            }
        }
    }
}
