using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using OblaLio.Annotations;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using OblaLio.Geometry;
using Point = OblaLio.Api.V23.Geometry.Point;
using Plane = OblaLio.Api.V23.Geometry.Plane;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Add-in wrapper around a part occurrence that exposes its children and forwards part-wide
    /// settings to the master.
    /// </summary>
    class PartGeneral : DocObjectGeneral, IPart, IDesignCurveParent, IImageParent, ICustomObjectParent
    {
        #region DocObjectGeneral
        internal PartGeneral(IPartOcc subject) : base(subject)
        {
        }

        internal new IPartOcc RawSubject
        {
            get { return (IPartOcc)base.RawSubject; }
        }

        IPartOcc Subject
        {
            // Unwrap checks the wrapped object, so this property can fail where RawSubject would
            // still return a value.
            get { return (IPartOcc)Unwrap("this", this); }
        }

        /// <summary>
        /// Registered for IPartOcc so generic wrapping produces a PartGeneral for part occurrences.
        /// </summary>
        [Extension(typeof(IPartOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new PartGeneral((IPartOcc)subject);
            }
        }

        internal static new IPart Wrap(OblaLio.IPart subject)
        {
            return (IPart)DocObjectGeneral.Wrap(subject);
        }

        internal static new ICollection<IPart> Wrap(ICollection<OblaLio.IPart> subjects)
        {
            return subjects.ToArray<OblaLio.IPart, IPart>(Wrap);
        }

        internal static new IList<IPart> Wrap(IList<OblaLio.IPart> subjects)
        {
            return subjects.ToArray<OblaLio.IPart, IPart>(Wrap);
        }

        internal static new OblaLio.IPart Unwrap(string argName, IPart wrapper)
        {
            return (OblaLio.IPart)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static new ICollection<OblaLio.IPart> Unwrap(string argName, ICollection<IPart> wrappers)
        {
            return wrappers.ToArray<IPart, OblaLio.IPart>(wrapper => (OblaLio.IPart)Unwrap(argName, wrapper));
        }

        internal static new IList<OblaLio.IPart> Unwrap(string argName, IList<IPart> wrappers)
        {
            return wrappers.ToArray<IPart, OblaLio.IPart>(wrapper => (OblaLio.IPart)Unwrap(argName, wrapper));
        }

        public new Moniker<IPart> Moniker
        {
            get { return Moniker<IPart>.GetMoniker(Subject); }
        }

        public new IPart Original
        {
            get { return (IPart) base.Original; }
        }

        public new Part Master
        {
            get { return (Part) base.Master; }
        }

        public IPart GetOccurrence(IList<Instance> instancePath)
        {
            return (IPart)base.GetOccurrence(instancePath);
        }

        public IPart GetOccurrence(Instance instance)
        {
            return (IPart)base.GetOccurrence(instance);
        }

        public IPart GetOccurrence(IDocObject companionOcc)
        {
            return (IPart)base.GetOccurrence(companionOcc);
        }

        protected override List<IDocObject> Children
        {
            // Design curve children are merged into the base children list.
            get { return DesignCurveHelper.GetChildren(this, base.Children); }
        }

        /// <summary>
        /// Each branch below returns only the matching child collection, filtered to the requested
        /// type; types that match none fall through to the base lookup.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            // A request for instances is answered from Components.
            if (TypeHelper.IsType<IInstance>(childType))
                return DocObjectHelper.Filter<IComponent>(Components, childType);
            if (TypeHelper.IsType<IDesignBody>(childType))
                return DocObjectHelper.Filter<IDesignBody>(Bodies, childType);
            if (TypeHelper.IsType<IDesignMesh>(childType))
                return DocObjectHelper.Filter<IDesignMesh>(Meshes, childType);
            if (TypeHelper.IsType<IDesignCurve>(childType))
                return DocObjectHelper.Filter<IDesignCurve>(Curves, childType);
            if (TypeHelper.IsType<IDatumPlane>(childType))
                return DocObjectHelper.Filter<IDatumPlane>(DatumPlanes, childType);
            if (TypeHelper.IsType<IDatumLine>(childType))
                return DocObjectHelper.Filter<IDatumLine>(DatumLines, childType);
            if (TypeHelper.IsType<IDatumPoint>(childType))
                return DocObjectHelper.Filter<IDatumPoint>(DatumPoints, childType);
            if (TypeHelper.IsType<ICoordinateSystem>(childType))
                return DocObjectHelper.Filter<ICoordinateSystem>(CoordinateSystems, childType);
            if (TypeHelper.IsType<ISpotWeldJoint>(childType))
                return DocObjectHelper.Filter<ISpotWeldJoint>(SpotWeldJoints, childType);
            if (TypeHelper.IsType<IBeam>(childType))
                return DocObjectHelper.Filter<IBeam>(Beams, childType);
            if (TypeHelper.IsType<IMatingCondition>(childType))
                return DocObjectHelper.Filter<IMatingCondition>(MatingConditions, childType);
            if (TypeHelper.IsType<IImage>(childType))
                return DocObjectHelper.Filter<IImage>(Images, childType);
            if (TypeHelper.IsType<ICustomObject>(childType))
                return DocObjectHelper.Filter<ICustomObject>(CustomObjects, childType);
            // Sheet-metal child types give an empty array when the part has no sheet-metal aspect,
            // rather than failing on null.
            if (TypeHelper.IsType<IBend>(childType))
            {
                // The aspect is read each time through a remote read, so it is fetched once per
                // branch and then reused.
                var sheetMetal = this.SheetMetal;
                return sheetMetal == null ? EmptyArray<IDocObject>.Default : DocObjectHelper.Filter(sheetMetal.Bends, childType);
            }
            if (TypeHelper.IsType<ISheetMetalForm>(childType))
            {
                var sheetMetal = this.SheetMetal;
                return sheetMetal == null ? EmptyArray<IDocObject>.Default : DocObjectHelper.Filter(sheetMetal.Forms, childType);
            }
            if (TypeHelper.IsType<IBead>(childType))
            {
                var sheetMetal = this.SheetMetal;
                return sheetMetal == null ? EmptyArray<IDocObject>.Default : DocObjectHelper.Filter(sheetMetal.Beads, childType);
            }
            if (TypeHelper.IsType<IGusset>(childType))
            {
                var sheetMetal = this.SheetMetal;
                return sheetMetal == null ? EmptyArray<IDocObject>.Default : DocObjectHelper.Filter(sheetMetal.Gussets, childType);
            }
            if (TypeHelper.IsType<IMarker>(childType))
            {
                var sheetMetal = this.SheetMetal;
                return sheetMetal == null ? EmptyArray<IDocObject>.Default : DocObjectHelper.Filter(sheetMetal.Markers, childType);
            }
            if (TypeHelper.IsType<ISheetMetalCorner>(childType))
            {
                var sheetMetal = this.SheetMetal;
                return sheetMetal == null ? EmptyArray<IDocObject>.Default : DocObjectHelper.Filter(sheetMetal.Corners, childType);
            }

            return base.GetChildren(childType);
        }

        #endregion
        
        public IInstance Parent
        {
            get { return (IInstance)base.Parent; }
        }

        /// <summary>
        /// Read from the master, so every occurrence of the same part reports the same value.
        /// </summary>
        public PartType Type
        {
            get { return Master.Type; }
        }

        public ISheetMetalAspect SheetMetal
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SheetMetalAspectGeneral.GetAspect(Subject));
            }
        }

        /// <summary>
        /// Both get and set go through the master, so setting this changes every occurrence of the
        /// part.
        /// </summary>
        public bool IsSheetMetalSuspended
        {
            get { return Master.IsSheetMetalSuspended; }
            set { Master.IsSheetMetalSuspended = value; }
        }
        
        public ICollection<IComponent> Components
        {
            get { return RemoteObject.Result<ICollection<IComponent>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ComponentGeneral.Wrap(Subject.Components)); }
        }


        public ICollection<IDesignBody> Bodies
        {
            get { return RemoteObject.Result<ICollection<IDesignBody>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignBodyGeneral.Wrap(Subject.Bodies)); }
        }

        public ICollection<IDesignMesh> Meshes
        {
            // Meshes are taken from the children of the subject, unlike bodies, which come from
            // Subject.Bodies.
            get { return RemoteObject.Result<ICollection<IDesignMesh>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignMeshGeneral.Wrap(Subject.GetChildren<IMesh>())); }
        }

        public ICollection<IDatumPlane> DatumPlanes
        {
            // Datum planes come from Subject.Datums, while the other datum kinds are found by
            // child type.
            get { return RemoteObject.Result<ICollection<IDatumPlane>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DatumPlaneGeneral.Wrap(this.Subject.Datums)); }
        }

        public ICollection<IDatumLine> DatumLines
        {
            get { return RemoteObject.Result<ICollection<IDatumLine>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DatumLineGeneral.Wrap(this.Subject.GetChildren<OblaLio.IDatumLine>())); }
        }

        public ICollection<IDatumPoint> DatumPoints
        {
            get { return RemoteObject.Result<ICollection<IDatumPoint>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DatumPointGeneral.Wrap(this.Subject.GetChildren<OblaLio.IDatumPoint>())); }
        }

        public ICollection<IDatumFeature> DatumFeatures
        {
            get { return RemoteObject.Result<ICollection<IDatumFeature>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DatumFeatureGeneral.Wrap(this.Subject.GetChildren<OblaLio.IDatumFeature>())); }
        }

        public ICollection<ICoordinateSystem> CoordinateSystems
        {
            get { return RemoteObject.Result<ICollection<ICoordinateSystem>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => CoordinateSystemGeneral.Wrap(PartHelper.GetCoordinateSystems(this.Subject))); }
        }

        public ICollection<ISpotWeldJoint> SpotWeldJoints
        {
            get { return RemoteObject.Result<ICollection<ISpotWeldJoint>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SpotWeldJointGeneral.Wrap(this.Subject.GetChildren<ISpotWeld>())); }
        }

        public ICollection<IFilletWeld> FilletWelds
        {
            get { return RemoteObject.Result<ICollection<IFilletWeld>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => FilletWeldGeneral.Wrap(this.Subject.GetChildren<OblaLio.IFilletWeld>())); }
        }

        public ICollection<IBeam> Beams
        {
            get { return RemoteObject.Result<ICollection<IBeam>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BeamGeneral.Wrap(this.Subject.GetChildren<OblaLio.IBeam>())); }
        }

        public ICollection<IMatingCondition> MatingConditions
        {
            get { return RemoteObject.Result<ICollection<IMatingCondition>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MatingConditionGeneral.Wrap(this.Subject.MatingConditions)); }
        }

        /// <summary>
        /// Only sketch curves lying in the given plane are returned; the plane is unwrapped inside
        /// the read call.
        /// </summary>
        public ICollection<IDesignCurve> GetDesignCurvesInPlane(Plane plane)
        {
            return RemoteObject.Result<ICollection<IDesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurvesInPlane(Subject, Plane.Unwrap("plane", plane))));
        }

        public bool IsSketchCurve(IDesignCurve desCurve)
        {
            // A null curve is rejected before any remote call is made.
            Argument.ObjectIsNotNull("desCurve", desCurve);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => PartHelper.IsSketchCurve(Subject, desCurve));
        }

        public void SetSketchCurve(IDesignCurve desCurve, bool isSketchCurve)
        {
            Argument.ObjectIsNotNull("desCurve", desCurve);
            // This setter runs under write access.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => PartHelper.SetSketchCurve(Subject, desCurve, isSketchCurve));
        }

        /// <summary>
        /// Set on the master, so it applies to all occurrences.
        /// </summary>
        public ShareTopologyType ShareTopology
        {
            get { return Master.ShareTopology; }
            set { Master.ShareTopology = value; }
        }

        public bool IsEmpty
        {
            get { return Master.IsEmpty; }
        }

        /// <summary>
        /// The lookup is done in the master, and the result is then mapped to this occurrence.
        /// </summary>
        public IDocObject Find(string id)
        {
            return this.Master.Find(id).GetOccurrence(this);
        }

        public void Delete()
        {
            // Deletes the master part, not only this occurrence.
            this.Master.Delete();
        }
        /// <summary>
        /// Explicit interface members give the curve, image and custom-object parent interfaces the
        /// master part.
        /// </summary>
        IDesignCurveParentMaster IDesignCurveParent.Master
        {
            get { return this.Master; }
        }

        public ICollection<IDesignCurve> Curves
        {
            // Curves lists only sketch curves; this is the same set that GetChildren filters for
            // IDesignCurve.
            get { return RemoteObject.Result<ICollection<IDesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurves(this.Subject))); }
        }

        public ICollection<IDesignCurveGroup> CurveGroups
        {
            get { return RemoteObject.Result<ICollection<IDesignCurveGroup>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignCurveGroupGeneral.Wrap(DesignCurveHelper.GetSketchCurveGroups(this.Subject))); }
        }

        IImageParentMaster IImageParent.Master { get { return this.Master; } }

        public ICollection<IImage> Images {  get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ImageGeneral.Wrap(this.Subject.GetChildren<IRefImage>())); } }

        ICustomObjectParentMaster ICustomObjectParent.Master => Master;

        public ICollection<ICustomObject> CustomObjects => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => CustomObjectGeneral.Wrap(Subject.GetChildren<OblaLio.ICustomObject>()));
    }
}
