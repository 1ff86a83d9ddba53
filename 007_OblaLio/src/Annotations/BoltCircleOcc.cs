/*
 * Shows a bolt-circle annotation inside a transformed instance. Its pattern, circle, member
 * origins, radius, pattern transforms and polylines are read straight from the master in the
 * master's coordinates. Only TryGetGeometry returns the master geometry run through
 * CreateTransformedCopy with TransformFromMaster. Explicit IGeometric and IGeometricOcc members
 * route to the same typed Original, Master and GetMoniker calls, so each interface view of the
 * object gives the same answers. Parent is read-only, and child deletion and geometry-type checks
 * are left to the master.
 */
#pragma warning disable 1591
 namespace OblaLio.Annotations
{
    using all = global::System.Collections.Generic.IEnumerable<global::OblaLio.Geometry.Point3D>;
    public class BoltCircleOcc: global::OblaLio.Annotations.AnnotationOcc, global::OblaLio.Annotations.IBoltCircleOcc, global::OblaLio.IEvaluation, global::OblaLio.IDeleteStateProvider, global::OblaLio.IHasMoniker<global::OblaLio.IEvaluation>, global::OblaLio.IGeometric, global::OblaLio.IHasMoniker<global::OblaLio.IGeometric>, global::OblaLio.Annotations.IBoltCircle, global::OblaLio.IHasMoniker<global::OblaLio.Annotations.IBoltCircle>, global::OblaLio.Annotations.IAnnotation, global::OblaLio.IHasMoniker<global::OblaLio.Annotations.IAnnotation>, global::OblaLio.IHasLayer, global::OblaLio.IHasVisibility, global::OblaLio.IHasModifiableMasterVisibility, global::OblaLio.IHasMasterVisibility, global::OblaLio.IHasLinkedVisibility, global::OblaLio.IHasLocking, global::OblaLio.IHasLineWeight, global::OblaLio.IHasLinkedColor, global::OblaLio.IHasColor, global::OblaLio.IFramedEvaluation, global::OblaLio.IHasMoniker<global::OblaLio.IFramedEvaluation>, global::OblaLio.IHasScaledDetailSettings, global::OblaLio.IHasDetailSettings<global::OblaLio.IScaledDetailSettings>, global::OblaLio.IHasDetailSettings<global::OblaLio.IObjectDetailSettings>, global::OblaLio.Annotations.IAnnotationBase, global::OblaLio.Geometry.IBounded, global::OblaLio.IDeleteParent, global::OblaLio.IOccurrence<global::OblaLio.Annotations.IBoltCircle>, global::OblaLio.IOccurrence<global::OblaLio.IGeometric>, global::OblaLio.IGeometricOcc {
		
		public BoltCircleOcc( global::OblaLio.ITransformInstance instance, global::OblaLio.Annotations.IBoltCircle original)
            : base (instance,original)
		{
		}
        
        public new global::OblaLio.Annotations.IBoltCircle Original
        {
            get
            {
                return (global::OblaLio.Annotations.IBoltCircle)base.Original;
            }
        }

        public new global::OblaLio.Annotations.IBoltCircle Master
        {
            get
            {
                return (global::OblaLio.Annotations.IBoltCircle)base.Master;
            }
        }

        /// <summary>
        /// Builds the bolt-circle moniker relative to the caller's context, while Moniker uses this
        /// occurrence's own Context.
        /// </summary>
        public new global::OblaLio.IMoniker<global::OblaLio.Annotations.IBoltCircle> GetTargetMoniker(global::OblaLio.IEvalContext sourceContext)
        {
            return this.GetMoniker<global::OblaLio.Annotations.IBoltCircle>(sourceContext);
        }

        public new global::OblaLio.IMoniker<global::OblaLio.Annotations.IBoltCircle> Moniker
        {
            get
            {
                return this.GetMoniker<global::OblaLio.Annotations.IBoltCircle>(this.Context);
            }
        }

        /// <summary>
        /// Narrows the base definition; a definition that is not an IBoltCircleDef throws
        /// InvalidCastException.
        /// </summary>
        public new global::OblaLio.Annotations.IBoltCircleDef Definition
        {
            get
            {
                return (global::OblaLio.Annotations.IBoltCircleDef)base.Definition;
            }
        }

        /// <summary>
        /// The getter returns the base parent, and any attempt to assign throws ErrorNotSupported,
        /// so reparenting cannot happen through this occurrence.
        /// </summary>
        public new global::OblaLio.IEvaluation Parent
        {
		    get
		    {
			    return base.Parent;
		    }
		    set
		    {
			    throw ErrorNotSupported;
		    }
		}
        /// <summary>
        /// Requires an ITransformInstance, and passes this occurrence as the original so the new
        /// one nests under it.
        /// </summary>
        public sealed override global::OblaLio.IOccurrence CreateOccurrence(global::OblaLio.IInstance instance)
        {
            return new BoltCircleOcc((global::OblaLio.ITransformInstance)instance, this);
        }
        
        global::OblaLio.IGeometric global::OblaLio.IGeometricOcc.Original 
        { 
            get { return Original; } 
        }
        global::OblaLio.IGeometric global::OblaLio.IGeometricOcc.Master
        { 
            get { return Master; } 
        }
        /// <summary>
        /// Hides the inherited member and returns this object typed as IBoltCircleOcc.
        /// </summary>
        protected new global::OblaLio.Annotations.IBoltCircleOcc IBoltCircleOcc
        {
            get { return this; }
        }

        public global::OblaLio.IPattern Pattern
        {
            get { return Master.Pattern; }
        }
        /// <summary>
        /// Returned as the master holds it, not mapped by TransformFromMaster, so callers needing
        /// instance coordinates must apply that transform themselves.
        /// </summary>
        public global::OblaLio.Geometry.ICircle Circle
        {
            get { return Master.Circle; }
        }
        /// <summary>
        /// Origins come from the master unchanged, in master coordinates.
        /// </summary>
        public all MembersOrigins
        {
            get { return Master.MembersOrigins; }
        }
        public double MemberRadius
        {
            get { return Master.MemberRadius; }
        }
        /// <summary>
        /// These pattern transforms are the master's and are not combined with TransformFromMaster.
        /// </summary>
        public global::OblaLio.Geometry.Matrix TransformFromPatternMaster
        {
            get { return Master.TransformFromPatternMaster; }
        }
        public global::OblaLio.Geometry.Matrix TransformToPatternMaster
        {
            get { return Master.TransformToPatternMaster; }
        }
        /// <summary>
        /// Returns the same List reference the master property returns, in master coordinates, so
        /// changes made through it are seen by the master's readers.
        /// </summary>
        public global::System.Collections.Generic.List<global::System.Collections.Generic.List<global::OblaLio.Geometry.Point3D[]>> Polylines
        {
            get { return Master.Polylines; }
        }
        /// <summary>
        /// The child is passed to the master as given, and the master must implement IDeleteParent
        /// or the cast throws InvalidCastException.
        /// </summary>
        public bool HandleChildDeletion(global::OblaLio.IEvaluation child)
        {
            return ((global::OblaLio.IDeleteParent)Master).HandleChildDeletion(child);
        }

        global::OblaLio.IGeometric global::OblaLio.IOccurrence<global::OblaLio.IGeometric>.Original
        {
            get { return Original; }
        }
        global::OblaLio.IGeometric global::OblaLio.IOccurrence<global::OblaLio.IGeometric>.Master
        {
            get { return Master; }
        }

        /// <summary>
        /// All four explicit IGeometric moniker members call GetMoniker&lt;IGeometric&gt;, with the
        /// caller's context for GetTargetMoniker and this Context for Moniker.
        /// </summary>
        global::OblaLio.IMoniker<global::OblaLio.IGeometric> global::OblaLio.IHasMoniker<global::OblaLio.IGeometric>.GetTargetMoniker(global::OblaLio.IEvalContext sourceContext)
        {
            return this.GetMoniker<global::OblaLio.IGeometric>(sourceContext);
        }

        global::OblaLio.IMoniker<global::OblaLio.IGeometric> global::OblaLio.IHasMoniker<global::OblaLio.IGeometric>.Moniker
        {
            get
            {
                return this.GetMoniker<global::OblaLio.IGeometric>(this.Context);
            }
        }

        global::OblaLio.IMoniker<global::OblaLio.IGeometric> global::OblaLio.IGeometric.GetTargetMoniker(global::OblaLio.IEvalContext sourceContext)
        {
            return this.GetMoniker<global::OblaLio.IGeometric>(sourceContext);
        }

        global::OblaLio.IMoniker<global::OblaLio.IGeometric> global::OblaLio.IGeometric.Moniker
        {
            get
            {
                return this.GetMoniker<global::OblaLio.IGeometric>(this.Context);
            }
        }

        /// <summary>
        /// Gets the master geometry and replaces the out value with
        /// CreateTransformedCopy(TransformFromMaster). If that call yields null, the method returns
        /// false with geometry null.
        /// </summary>
        public bool TryGetGeometry(out global::OblaLio.Geometry.IGeometry geometry)
        {
            if (((global::OblaLio.IGeometric)Master).TryGetGeometry(out geometry))
            {
                geometry = geometry.CreateTransformedCopy(TransformFromMaster);
                return geometry != null;
            }
            return false;
        }

        /// <summary>
        /// A geometry of another type also gives null through the as cast. For example, asking for
        /// a circle type when the geometry is a polyline returns null just as a missing geometry
        /// does, so callers cannot tell the two apart.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, global::OblaLio.Geometry.IGeometry
        {
            global::OblaLio.Geometry.IGeometry geometry;
            if (TryGetGeometry(out geometry))
                return geometry as TGeometry;
            return null;
        }

        /// <summary>
        /// Answered by the master alone, without building the transformed copy, so it can be true
        /// while TryGetGeometry returns false when the copy is null.
        /// </summary>
        public bool IsGeometry<TGeometry>() where TGeometry : class, global::OblaLio.Geometry.IGeometry
        {
            return ((global::OblaLio.IGeometric)Master).IsGeometry<TGeometry>();
        }

        /// <summary>
        /// Taken from the master without regard to TransformFromMaster.
        /// </summary>
        public bool IsReversed
        {
            get
            {
                return ((global::OblaLio.IGeometric)Master).IsReversed;
            }
        }
	}
}
#pragma warning restore 1591
