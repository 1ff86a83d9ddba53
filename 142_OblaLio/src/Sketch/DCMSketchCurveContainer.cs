/*
 * Sketch container whose curves are handled through the DCM provider of its parent datum, gated by
 * the super sketcher licence. Create builds the definition on a plane and adds X and Y axis lines
 * and an origin point as DCM reference geometry. For a transformed occurrence, Create works on the
 * master and then maps the result back. Sibling containers under one datum share an active flag.
 * Activate clears the first other active sibling, marks this one and keeps the session's
 * layout-creation flag in step with this container's drafting state, and Delete hands activation
 * to a sibling before removal.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Modeler.Properties;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Sketch
{
    public class DCMSketchCurveContainer : Sketch, IDCMSketchCurveContainer
    {
        protected IDCMSketchCurveContainer IDCMSketchCurveContainer { get { return this; } }
        /// <summary>
        /// Nullable override visibility, true until set through MasterOverrideVisibility.
        /// </summary>
        private bool? _masterVisibility = true;

        internal DCMSketchCurveContainer(IEvalContext context, DCMSketchCurveContainerDef def) : base(context, def)
        {
            // The parent must be an IDatum or the cast throws; its DCM provider is demanded, then
            // a caption for the master is demanded with a generated sketch name.
            IDatum parent = (IDatum) Parent;
            DCMProviderManager.Instance.DemandProvider(parent);
            Caption.Demand(Presentation.GetPresentation(parent), Occurrence.GetMaster<DCMSketchCurveContainer>(this), ObjectNameFactory.Instance.GetName(ObjectNameType.Sketch));
        }

        public static IDCMSketchCurveContainer Create(IDatum parent, Geometry.IPlane overridePlane = null, bool isLayout = false, bool isActive = true)
        {
            // A parent that is not an IEvaluation arrives as null, and the datum check below then
            // returns null.
            return Create (parent as IEvaluation, overridePlane, isLayout, isActive);
        }

        internal static IDCMSketchCurveContainer Create(IEvaluation parent, Geometry.IPlane overridePlane = null, bool isLayout = false, bool isActive = true)
        {
    
            // Without the licence no container is created, so callers must handle null.
            if (!License.Instance.IsSuperSketcherEnabled)
            {
                return null;
            }
            IDatum datum = parent as IDatum;
            if (datum == null)
            {
                return null;
            }
            Geometry.IPlane plane;
            if (overridePlane != null)
            {
                plane = overridePlane;
            }
            else
            {
                plane = (datum as IPlanarEvaluation).Plane;
            }
            // For an occurrence the container is built on the master: the plane is mapped into
            // master space with the inverse of TransformFromMaster, and the result is swapped for
            // the matching occurrence at the end.
            ITransformOcc occ = parent as ITransformOcc;
            if (occ != null && plane != null)
            {
                parent = occ.Master;
                datum = (IDatum) parent;
                plane = plane.CreateTransformedCopy(occ.TransformFromMaster.Inverse);
            }
            // Layout containers carry both the Drafting and DCubed flags, others DCubed alone; the
            // evaluation is taken in the parent's context.
            IDCMSketchCurveContainer container = ((IDCMSketchCurveContainerDef) new DCMSketchCurveContainerDef(parent.Definition,plane, isLayout ? SketchCurveContainerType.Drafting | SketchCurveContainerType.DCubed : SketchCurveContainerType.DCubed, isActive)).GetEvaluation(parent.Context);
            // Reference geometry is an X axis line along the plane's DirX, a Y axis line along
            // DirY, both through its origin, plus an origin point, each passed with the datum to
            // InitializeDCMReferenceGeometry.
            IDatumLine line = DatumLine.CreateComplete((IEvaluation) container, new Geometry.Line(plane.Origin, plane.DirX), new List<IEvaluation>
            {
                datum
            }, datum.Layer, "X-Axis", AxisType.X);
            DCMSketchCurveProxyHelper.InitializeDCMReferenceGeometry(datum, line);
            IDatumLine line2 = DatumLine.CreateComplete((IEvaluation)container, new Geometry.Line(plane.Origin, plane.DirY), new List<IEvaluation>
            {
                datum
            }, datum.Layer, "Y-Axis", AxisType.Y);
            DCMSketchCurveProxyHelper.InitializeDCMReferenceGeometry(datum, line2);
            IDatumPoint datumPoint = DatumPoint.CreateComplete((IEvaluation) container, plane.Origin, new List<IEvaluation>
            {
                parent
            }, null, datum.Layer, "Origin", true);
            DCMSketchCurveProxyHelper.InitializeDCMReferenceGeometry(datum, datumPoint);
            if (occ != null)
            {
                container = occ.GetEquivalentOccurrence(container);
            }
            return container;
        }

        IDCMSketchCurveContainerDef IDCMSketchCurveContainer.Definition
        {
            get { return (IDCMSketchCurveContainerDef) Definition; }
        }

        public SketchCurveContainerType SketchCurveContainerType
        {
            get { return IDCMSketchCurveContainer.Definition.SketchCurveContainerType; }
        }

        public override bool IsDraftingSketch { get { return ((IDCMSketchCurveContainerDef)Definition).IsDraftingSketch; } }

        public override bool IsDCubedSketch { get { return ((IDCMSketchCurveContainerDef)Definition).IsDCubedSketch; } }

        /// <summary>
        /// Always DCubed, even for drafting containers; SketchCurveContainerType gives the full
        /// flags.
        /// </summary>
        public override SketchCurveContainerType GetSketchType { get { return SketchCurveContainerType.DCubed; } }

        public override bool CanOnlyHaveSketchCurves { get { return true; } }

        public override IList<ISketchCurve> SketchCurves { get { return this.GetChildren<ISketchCurve>(); } }

        public override bool UsableForGeometry { get { return !IsDraftingSketch; } }

        /// <summary>
        /// Returns null instead of an occurrence when the licence check fails.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            if (!License.Instance.IsSuperSketcherEnabled)
            {
                return null;
            }
            return new DCMSketchCurveContainerOcc((ITransformInstance) instance, (IDCMSketchCurveContainer) this);
        }

        public override IDCMProviderProxy DCMProviderProxy { get { return DCMProviderManager.Instance.GetDcmProvider(base.Parent as IDatum); } }

        public override Box GetBoundingBox(Matrix transform)
        {
            return SketchHelper.GetBoundingBox(this, transform);
        }

        public bool? MasterOverrideVisibility
        {
            get { return this._masterVisibility; }
            set { this._masterVisibility = value; }
        }

        /// <summary>
        /// Recomputed on every read from the parent datum's current plane, so it follows plane
        /// changes.
        /// </summary>
        public Matrix TransformToDCMPlane
        {
            get
            {
                IDatum datum = (IDatum)(this.Parent);
                return DCMSketchCurveProxyHelper.TransformToPlaneXY(((IPlanarEvaluation)datum).Plane);
            }
        }

        public bool ActiveSketch { get { return IDCMSketchCurveContainer.Definition.ActiveSketch; } }
        /// <summary>
        /// While true, Activate changes only active flags and leaves the session layout flag and
        /// its undo records alone.
        /// </summary>
        public static Flag SuspendLayoutChanges = (Flag) false;

        /// <summary>
        /// Only the first other active sibling found is cleared. The layout flag is set, with one
        /// undo record, at most once, because after the sibling branch syncs it the second check
        /// finds it equal. Example: activating a drafting container while a non-drafting one is
        /// active sets ShouldSuperSketchCreateLayout to true, records one UndoCreateLayoutFlag,
        /// clears the sibling and marks this container active.
        /// </summary>
        public void Activate()
        {
            foreach (IDCMSketchCurveContainer item in Parent.GetChildren<IDCMSketchCurveContainer>().Where(p => p != this).ToList())
            {
                if (item.Definition.ActiveSketch)
                {
                    if (!SuspendLayoutChanges && item.IsDraftingSketch != this.IsDraftingSketch)
                    {
                        var superSketchContext = Session.ApplicationContext.SuperSketchContext;
                        superSketchContext.ShouldSuperSketchCreateLayout = this.IsDraftingSketch;
                        UndoManagerBase.Instance.AddUndoAction(new UndoCreateLayoutFlag(this.IsDraftingSketch), UndoActionType.Command);
                    }
                    item.Definition.ActiveSketch = false;
                    break;
                }
            }
            // Also syncs the flag when no active sibling existed, or when the sibling matched this
            // container but the session flag did not.
            if (!SuspendLayoutChanges && Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout != this.IsDraftingSketch)
            {
                var superSketchContext2 = Session.ApplicationContext.SuperSketchContext;
                superSketchContext2.ShouldSuperSketchCreateLayout = this.IsDraftingSketch;
                UndoManagerBase.Instance.AddUndoAction(new UndoCreateLayoutFlag(this.IsDraftingSketch), UndoActionType.Command);
            }
            IDCMSketchCurveContainer.Definition.ActiveSketch = true;
        }

        /// <summary>
        /// Rewrites only the definition's type flags; unlike Activate, it leaves the session layout
        /// flag untouched.
        /// </summary>
        public void SetIsDrafting(bool value)
        {
            if (value)
            {
                IDCMSketchCurveContainer.Definition.SketchCurveContainerType = SketchCurveContainerType.Drafting | SketchCurveContainerType.DCubed;
                return;
            }
            IDCMSketchCurveContainer.Definition.SketchCurveContainerType = SketchCurveContainerType.DCubed;
        }

        public override void Delete()
        {
            // Deleting the active container first activates the first remaining sibling, so
            // activation and its layout-flag syncing pass on; with no siblings, none stays active.
            if (ActiveSketch)
            {
                List<IDCMSketchCurveContainer> list = Parent.GetChildren<IDCMSketchCurveContainer>().Where(p => p != this).ToList();
                if (list.Any())
                {
                    list.GetFirstMember().Activate();
                }
            }
            base.Delete();
        }

        /// <summary>
        /// Identity transforms are skipped. The definition is transformed first. If the parent's
        /// plane and the Plane property then coincide, the child datums follow. Inside a
        /// feature-track scripting environment, or when the planes differ, a CommandException with
        /// Resources.Failed is thrown instead.
        /// </summary>
        void Geometry.ITransformable.Transform(Matrix trans)
        {
            if (trans.IsIdentity)
            {
                return;
            }
            ((ITransformable)IDCMSketchCurveContainer.Definition).Transform(trans);
            if (Geometry.Plane.Coincident(((IPlanarEvaluation)((IDatum)Parent)).Plane, Plane))
            {
                if (!(Session.Current.ScriptingContext.HasEnvironment && Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment))
                {
                    foreach (IDatumBase datumBase in GetChildren<IDatumBase>())
                    {
                        ((ITransformable)datumBase).Transform(trans);
                    }
                    return;
                }
                throw CommandException.Create(Resources.Failed);
            }
            throw CommandException.Create(Resources.Failed);
        }
    }
}
