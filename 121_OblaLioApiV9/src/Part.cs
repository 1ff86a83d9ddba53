using System;
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A part: the components, bodies, datums, curves, images and sheet-metal features of a
    /// design.
    /// </summary>
    public class Part : DocObject, IPart, IDesignCurveParentMaster, IImageParentMaster
    {
        internal Part(OblaLio.IPart subject) : base(subject) { }

        OblaLio.IPart Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static Part Wrap(OblaLio.IPart subject)
        {
            return (Part)DocObject.Wrap(subject);
        }

        internal static ICollection<Part> Wrap(ICollection<OblaLio.IPart> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Part> Wrap(IList<OblaLio.IPart> subjects)
        {
            return CollectionHelper.ToArray((ICollection<OblaLio.IPart>)subjects, Wrap);
        }

        internal static OblaLio.IPart Unwrap(string argName, Part wrapper)
        {
            return (OblaLio.IPart)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.IPart> Unwrap(string argName, ICollection<Part> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(Part wrapper) { return Unwrap(argName, wrapper); });
        }

        #endregion

        /// <summary>
        /// The part's sketch curves are merged into the base children.
        /// </summary>
        protected override List<IDocObject> Children
        {
            get { return DesignCurveHelper.GetChildren(this, base.Children); }
        }

        /// <summary>
        /// Each child kind comes from its collection; the first kind the type satisfies wins, and
        /// any other type is left to the base lookup.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            IPart part = this;
            if (TypeHelper.IsType<IInstance>(childType))
                return DocObjectHelper.Filter(part.Components, childType);
            if (TypeHelper.IsType<IDesignBody>(childType))
                return DocObjectHelper.Filter(part.Bodies, childType);
            if (TypeHelper.IsType<IDesignCurve>(childType))
                return DocObjectHelper.Filter(Curves, childType);
            if (TypeHelper.IsType<IDatumPlane>(childType))
                return DocObjectHelper.Filter(part.DatumPlanes, childType);
            if (TypeHelper.IsType<IDatumLine>(childType))
                return DocObjectHelper.Filter(part.DatumLines, childType);
            if (TypeHelper.IsType<ICoordinateSystem>(childType))
                return DocObjectHelper.Filter(part.CoordinateSystems, childType);
            if (TypeHelper.IsType<ISpotWeldJoint>(childType))
                return DocObjectHelper.Filter(part.SpotWeldJoints, childType);
            if (TypeHelper.IsType<IBeam>(childType))
                return DocObjectHelper.Filter(part.Beams, childType);
            if (TypeHelper.IsType<IMatingCondition>(childType))
                return DocObjectHelper.Filter(part.MatingConditions, childType);
            if (TypeHelper.IsType<IImage>(childType))
                return DocObjectHelper.Filter(Images, childType);
            return base.GetChildren(childType);
        }

        #region IPart Members

        public new Moniker<Part> Moniker { get { return Moniker<Part>.GetMoniker(Subject); } }

        Moniker<IPart> IPart.Moniker { get { return Moniker<IPart>.GetMoniker(Subject); } }

        /// <summary>
        /// A design part is its own master.
        /// </summary>
        Part IPart.Master { get { return this; } }

        /// <summary>
        /// A design part is no occurrence, so it has no original.
        /// </summary>
        IPart IPart.Original { get { return null; } }

        public new IPart GetOccurrence(IList<Instance> instancePath) { return (IPart)base.GetOccurrence(instancePath); }

        public new IPart GetOccurrence(Instance instance) { return (IPart)base.GetOccurrence(instance); }

        public new IPart GetOccurrence(IDocObject companionOcc) { return (IPart)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The instance that places the part; null for a part at the top of its document.
        /// </summary>
        public new IInstance Parent { get { return (IInstance)base.Parent; } }

        /// <summary>
        /// The sheet-metal aspect of the part; null when the part is no folded sheet-metal part.
        /// </summary>
        public SheetMetalAspect SheetMetal
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SheetMetalAspect.GetAspect(Subject); }); }
        }

        ISheetMetalAspect IPart.SheetMetal { get { return SheetMetal; } }

        ICollection<IComponent> IPart.Components
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ComponentGeneral.Wrap(Subject.Components); }); }
        }

        ICollection<IDesignBody> IPart.Bodies
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignBodyGeneral.Wrap(Subject.Bodies); }); }
        }

        ICollection<IDatumPlane> IPart.DatumPlanes
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DatumPlaneGeneral.Wrap(Subject.Datums); }); }
        }

        ICollection<IDatumLine> IPart.DatumLines
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DatumLineGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.IDatumLine>()); }); }
        }

        ICollection<ICoordinateSystem> IPart.CoordinateSystems
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return CoordinateSystemGeneral.Wrap(PartHelper.GetCoordinateSystems(Subject)); }); }
        }

        ICollection<ISpotWeldJoint> IPart.SpotWeldJoints
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SpotWeldJointGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.ISpotWeld>()); }); }
        }

        ICollection<IBeam> IPart.Beams
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return BeamGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.IBeam>()); }); }
        }

        ICollection<IMatingCondition> IPart.MatingConditions
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return MatingConditionGeneral.Wrap(Subject.MatingConditions); }); }
        }

        /// <summary>
        /// The part's design curves that lie in the given plane.
        /// </summary>
        ICollection<IDesignCurve> IPart.GetDesignCurvesInPlane(Plane plane)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurvesInPlane(Subject, Plane.Unwrap("plane", plane))); });
        }

        /// <summary>
        /// True when the curve is in one of the part's sketches, false when it is in its drafting
        /// curves; the curve must belong to the part.
        /// </summary>
        bool IPart.IsSketchCurve(IDesignCurve desCurve)
        {
            Argument.ObjectIsNotNull("desCurve", desCurve);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return PartHelper.IsSketchCurve(Subject, desCurve); });
        }

        /// <summary>
        /// Moves the curve between the part's sketch and drafting curves.
        /// </summary>
        void IPart.SetSketchCurve(IDesignCurve desCurve, bool isSketchCurve)
        {
            Argument.ObjectIsNotNull("desCurve", desCurve);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { PartHelper.SetSketchCurve(Subject, desCurve, isSketchCurve); });
        }

        /// <summary>
        /// True when the bodies of the part share topology in any of the part's modes.
        /// </summary>
        public bool ShareTopology
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.ShareTopology != OblaLio.ShareTopologyType.None; }); }
        }

        #endregion

        #region IDesignCurveParent Members

        public ICollection<DesignCurve> Curves
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurve.Wrap(DesignCurveHelper.GetSketchCurves(Subject)); }); }
        }

        IDesignCurveParentMaster IDesignCurveParent.Master { get { return this; } }

        ICollection<IDesignCurve> IDesignCurveParent.Curves
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurves(Subject)); }); }
        }

        #endregion

        #region IImageParent Members

        public ICollection<Image> Images
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Image.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.IRefImage>()); }); }
        }

        IImageParentMaster IImageParent.Master { get { return this; } }

        ICollection<IImage> IImageParent.Images
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ImageGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.IRefImage>()); }); }
        }

        #endregion

        [Extension(typeof(OblaLio.IPart))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Part((OblaLio.IPart)subject);
            }
        }
    }
}
