using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.DCMSketch;
namespace OblaLio.Sketch
{
    /// <summary>
    /// Specific constraints that can be implemented within SketchPlane to support constraints specifically related to 2d sketch curves without requiring dimensions.
    /// </summary>
    public class SketchConstraintProxyOcc : Occurrence, ISketchConstraintProxyOcc, ISCSketchConstraintProxy
    {
        /// <summary>
        /// Internal class.
        /// </summary>
        /// <param name="instance">The instance that owns the new occurrence.</param>
        /// <param name="original">The original object.</param>
        public SketchConstraintProxyOcc(ITransformInstance instance, ISketchConstraintProxy original)
            : base(instance, original)
        { }
        /// <summary>
        ///  Creates a new occurrence representing this constraint proxy occurrence.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // An occurrence of this occurrence wraps this occurrence, not the master proxy.
            return new SketchConstraintProxyOcc((ITransformInstance)instance, this);
        }
        IMoniker<IGenericConstraintProxy> IGenericConstraintProxy.Moniker => this.GetMoniker<IGenericConstraintProxy>(Context);
        /// <summary>
        /// Gets or Sets original
        /// </summary>
        public new ISketchConstraintProxy Original => (ISketchConstraintProxy)base.Original;

        /// <summary>
        ///  Gets or Sets master - the master of an occurrence is used to respond to operations that alter design model data.
        /// </summary>
        public new ISketchConstraintProxy Master => (ISketchConstraintProxy)base.Master;
        /// <summary>
        /// Gets or Sets IsHighlighted
        /// </summary>
        public bool IsHighlighted { get => Master.IsHighlighted; set => Master.IsHighlighted = value; }
        /// <summary>
        /// Gets the DCM constraint type, corresponds with the kind specified in the constructor for this object
        /// </summary>
        public virtual DCMConstraintType DCMConstraintType => (DCMConstraintType)Master.ConstraintType;

        /// <summary>
        /// Gets or Sets DCMGeomSelections
        /// </summary>
        public virtual IList<IDCMGeometry> DCMGeomSelections => (Master as ISCSketchConstraintProxy).DCMGeomSelections;
        /// <summary>
        /// Gets the Nullable(listTempHelpPoints) which need to be projected to dcmPlane
        /// </summary>
        public IList<Point3D?> HelpPoints => (Master as ISCSketchConstraintProxy).HelpPoints;
        /// <summary>
        /// Set the location of the helppoint to ShadowHelpPoints
        /// </summary>
        /// <param name="newHelpPointOnDCMPlane"></param>
        /// <param name="sketchCurveProxy"></param>
        /// <returns></returns>
        public bool SetHelpPoint(Point3D newHelpPointOnDCMPlane, ISCSketchCurveProxy sketchCurveProxy)
        {
            ISCSketchConstraintProxy master = Master as ISCSketchConstraintProxy;
            // Returns false when the master lacks the sketch interface. Otherwise returns the
            // master's result. Help points live on the master, so every occurrence sees the same
            // ones.
            return master != null && master.SetHelpPoint(newHelpPointOnDCMPlane, sketchCurveProxy);
        }
        /// <summary>
        /// Gets the soft geometry references
        /// </summary>
        public IList<IDCMGeometry> DCMSoftGeomReferences
        {
            get
            {
                ISCSketchConstraintProxy master = Master as ISCSketchConstraintProxy;
                // Returns a new empty list, never null, when the master lacks the sketch
                // interface.
                if (master == null)
                    return CollectionHelper.ToList<IDCMGeometry>(EmptyCollection<IDCMGeometry>.Default);
                return master.DCMSoftGeomReferences;
            }
        }
        /// <summary>
        /// Gets whether this constraint is satisfied (and not overconstrained.)
        /// <para>
        /// Note: each component (entity, constraint, dimension) in the Sketch has a Satisfied property.
        /// </para>
        /// </summary>

        public bool Satisfied => (Master as ISCSketchConstraintProxy)?.DCMHelper != null && (Master as ISCSketchConstraintProxy).DCMHelper.Satisfied;

        /// <summary>
        /// Gets master's definition
        /// </summary>
        public new ISketchConstraintProxyDef Definition => null;
        /// <summary>
        /// Gets whether or not this constraint was possible to create in DCM. Not a good indicator that it's OK to use this constraint, though - always check Satisfied to see if all constraints of this type are used up.
        /// </summary>
        public IDCMConstraintProxy DCMHelper => Master.DCMHelper;
        IGenericDCMProxy IGenericSCProxy.DCMHelper => Master.DCMHelper;
        IGenericDCMProxyDef IGenericSCProxy.Definition => null;
        /// <summary>
        /// Gets the sketch curves referenced by this constraint.
        /// </summary>
        public IList<SketchSelection> DimensionSelections
        {
            get
            {
                // Rebuilt from the master's selections on every read. Each evaluation is swapped
                // for its equivalent in this occurrence, under this occurrence's parent datum, and
                // the master's selection point is kept.
                List<SketchSelection> selections = new List<SketchSelection>();
                foreach (SketchSelection item in Master.DimensionSelections)
                {
                    IEvaluation evalParameter = GetEquivalentOccurrence<IEvaluation>(item.Evaluation);
                    selections.Add(new SketchSelection((IDatum)Parent, evalParameter, item.SelectionPoint));
                }
                return selections;
            }
        }
        /// <summary>
        /// Gets or Sets ConstraintType
        /// </summary>
        public ConstraintType ConstraintType => Master.ConstraintType;
    }
}
