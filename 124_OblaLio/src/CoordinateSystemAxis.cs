/*
 * Represents one axis (X, Y or Z) of a coordinate system as an evaluation whose definition holds
 * the axis id, and computes its geometry on demand from the parent coordinate system's frame.
 * Create resolves an occurrence parent to its master, builds an axis definition on the master's
 * definition, evaluates it in the master's context, and then maps the result back to the matching
 * occurrence. Line, the geometry queries and the explicit IHasAxis, IHasOrigin and IHasDirection
 * members all go through GetLine, so the axis starts at the frame origin and points along the
 * chosen frame direction.
 */
using System.Diagnostics;
namespace OblaLio
{
    using System.ComponentModel;
    using System.Diagnostics;
    /// A read-only view of an evaluation.
    [RevisionGuid("7A3D40BF-A463-4F64-AAB0-4254BDB51BA5")]
    public class CoordinateSystemAxis : Evaluation, ICoordinateSystemAxis
    {
        /// Creates an instance of this class.
        /// 
        /// If <paramref name="parent"/> is an instance of a design coordinate system, the resulting
        /// <see cref="T:AxisId"/> will itself be a design axis.
        [AcceptEvaluations(MasterTypes.CoordinateSystem)]
        public static ICoordinateSystemAxis Create(ICoordinateSystem parent, AxisId axisId)
        {
            Argument.IsNotNull("parent", (object)parent);
            // An occurrence cannot own the axis definition, so the master is used to build it; the
            // occurrence is kept so that the result can be mapped back at the end.
            ICoordinateSystemOcc coordinateSystemOcc = parent as ICoordinateSystemOcc;
            if (coordinateSystemOcc != null)
                parent = coordinateSystemOcc.Master;
            CoordinateSystemAxisDef def = new CoordinateSystemAxisDef(parent.Definition, axisId);
            // Because parent may have been replaced by its master above, this evaluates in the
            // master's context, not the occurrence's.
            ICoordinateSystemAxis equivalent = def.GetEvaluation(parent.Context);
            if (coordinateSystemOcc != null)
                equivalent = ((IOccurrence)coordinateSystemOcc).GetEquivalentOccurrence<ICoordinateSystemAxis>(equivalent);
            return equivalent;
        }

        protected internal CoordinateSystemAxis(IEvalContext context, ICoordinateSystemAxisDef def)
          : base(context, (IDefinition)def)
        {
        }

        /// <summary>
        /// sourceContext is the context the moniker will be resolved from; Moniker passes this
        /// object's own context instead.
        /// </summary>
        public IMoniker<ICoordinateSystemAxis> GetTargetMoniker(IEvalContext sourceContext) => base.GetMoniker<ICoordinateSystemAxis>(sourceContext);

        /// A moniker which can be used to reference this object, whose target context is the context of this object.
        /// This property is equivalent to calling <see cref="M:GetMoniker(Context)"/>
        public IMoniker<ICoordinateSystemAxis> Moniker => base.GetMoniker<ICoordinateSystemAxis>(base.Context);

        [Description("The definition of this design object.  Note that a design object is the combination of a definition and a parent.")]
        public new ICoordinateSystemAxisDef Definition => (ICoordinateSystemAxisDef)base.Definition;

        [Description("The parent of this object.")]
        public new ICoordinateSystem Parent
        {
            // The cast throws InvalidCastException if the base parent is an evaluation that is not
            // a coordinate system.
            get => (ICoordinateSystem)base.Parent;
            set => base.Parent = (IEvaluation)value;
        }

        /// <inheritdoc cref="M:CreateOccurrence(InstanceImpl)"/>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) => (IOccurrence)new CoordinateSystemAxisOcc((ITransformInstance)instance, this);

        public override void Delete()
        {
            // The parent gets the first chance to handle the deletion; base deletion runs only
            // when the parent is not an IDeleteParent or its handler returns false.
            IDeleteParent parent = this.Parent as IDeleteParent;
            if (parent != null && parent.HandleChildDeletion((IEvaluation)this))
                return;
            base.Delete();
        }

        [Description("The underlying line geometry of the coordinate system axis. It starts from the coordinate system origin and is oriented in the positive axis direction.")]
        public OblaLio.Geometry.ILine Line => CoordinateSystemAxis.GetLine(this.CoordinateSystem, this.AxisId);

        /// <summary>
        /// Returns the plane through the origin that is normal to the axis, spanned by the other
        /// two directions in cyclic order: X gives (Y, Z), Y gives (Z, X) and Z gives (X, Y). Any
        /// other id falls back to the X case.
        /// </summary>
        public static OblaLio.Geometry.IPlane GetPlane(ICoordinateSystem csys, AxisId id)
        {
            switch (id)
            {
                case AxisId.X:
                    return (OblaLio.Geometry.IPlane)new OblaLio.Geometry.Plane(csys.Origin, csys.DirY, csys.DirZ);
                case AxisId.Y:
                    return (OblaLio.Geometry.IPlane)new OblaLio.Geometry.Plane(csys.Origin, csys.DirZ, csys.DirX);
                case AxisId.Z:
                    return (OblaLio.Geometry.IPlane)new OblaLio.Geometry.Plane(csys.Origin, csys.DirX, csys.DirY);
                default:
                    return (OblaLio.Geometry.IPlane)new OblaLio.Geometry.Plane(csys.Origin, csys.DirY, csys.DirZ);
            }
        }

        /// <summary>
        /// csys must implement IFramedEvaluation, or the cast throws. Any id other than X, Y or Z
        /// yields DirX.
        /// </summary>
        private static OblaLio.Geometry.Direction GetDirection(ICoordinateSystem csys, AxisId id)
        {
            switch (id)
            {
                case AxisId.X:
                    return ((IFramedEvaluation)csys).Frame.DirX;
                case AxisId.Y:
                    return ((IFramedEvaluation)csys).Frame.DirY;
                case AxisId.Z:
                    return ((IFramedEvaluation)csys).Frame.DirZ;
                default:
                    return ((IFramedEvaluation)csys).Frame.DirX;
            }
        }

        /// <summary>
        /// Builds a new Line on each call from the frame origin and the direction for the axis id.
        /// </summary>
        public static OblaLio.Geometry.ILine GetLine(ICoordinateSystem csys, AxisId id) => (OblaLio.Geometry.ILine)new OblaLio.Geometry.Line(((IFramedEvaluation)csys).Frame.Origin, CoordinateSystemAxis.GetDirection(csys, id));

        public ICoordinateSystem CoordinateSystem => this.Parent;

        [Description("The axis type as x, y, or z.")]
        public AxisId AxisId
        {
            get
            {
                ICoordinateSystemAxisDef definition = (ICoordinateSystemAxisDef)this.Definition;
                // The assertion is checked only in debug builds; in a release build a null
                // definition leads to a NullReferenceException on the next line.
                Debug.Assert(definition != null, "CoordinateSystemAxis instance has invalid definition!");
                return definition.AxisId;
            }
        }

        public string Label
        {
            get
            {
                // The label lives on the definition, not on this evaluation, so anything else that
                // reads the same definition sees a change made here.
                return this.Definition.Label;
            }
            set
            {
                this.Definition.Label = value;
            }
        }

        /// <summary>
        /// These explicit IGeometric members match the public moniker members, but they are typed
        /// to IGeometric.
        /// </summary>
        IMoniker<IGeometric> OblaLio.IHasMoniker<IGeometric>.Moniker => base.GetMoniker<IGeometric>(base.Context);

        IMoniker<IGeometric> OblaLio.IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) => base.GetMoniker<IGeometric>(sourceContext);

        IMoniker<IGeometric> OblaLio.IGeometric.Moniker => base.GetMoniker<IGeometric>(base.Context);

        IMoniker<IGeometric> OblaLio.IGeometric.GetTargetMoniker(IEvalContext sourceContext) => base.GetMoniker<IGeometric>(sourceContext);

        /// <summary>
        /// The axis always runs in its positive direction, so it is never reversed.
        /// </summary>
        public bool IsReversed => false;

        public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry)
        {
            // GetLine always constructs a new Line, so this returns true whenever Line does not
            // throw.
            geometry = (OblaLio.Geometry.IGeometry)this.Line;
            return geometry != null;
        }

        /// <summary>
        /// Returns null when the line does not implement the requested geometry type; IsGeometry
        /// makes the same test as a bool.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry => this.Line as TGeometry;

        public bool IsGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry => this.Line is TGeometry;

        /// <summary>
        /// Each access builds a fresh line, so Origin and Direction below recompute it every time
        /// they are read.
        /// </summary>
        OblaLio.Geometry.ILine OblaLio.Geometry.IHasAxis.Axis => CoordinateSystemAxis.GetLine(this.Parent, this.AxisId);

        OblaLio.Geometry.Point3D OblaLio.Geometry.IHasOrigin.Origin => ((OblaLio.Geometry.IHasAxis)this).Axis.Origin;

        OblaLio.Geometry.Direction OblaLio.Geometry.IHasDirection.Direction => ((OblaLio.Geometry.IHasAxis)this).Axis.Direction;
    }
}
