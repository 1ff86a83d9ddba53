using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V13.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// A part of a document (IPart.Master): the design's root part or a component's template,
    /// with its components, bodies, meshes, datums, curves, images, custom objects and
    /// sheet-metal features.
    /// </summary>
    public class Part : DocObject, IPart, IDesignCurveParentMaster, IImageParentMaster, ICustomObjectParentMaster
    {
        internal Part(OblaLio.IPart subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Goes through DocObject.Unwrap, so any member using Subject throws once the part has
        /// been deleted.
        /// </summary>
        new OblaLio.IPart Subject
        {
            get { return Unwrap("this", this); }
        }

        #region Static Members

        internal new static Part Wrap(OblaLio.IPart subject)
        {
            return (Part)DocObject.Wrap((IEvaluation)subject);
        }

        internal static ICollection<Part> Wrap(ICollection<OblaLio.IPart> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.IPart, Part>(subjects, Wrap);
        }

        internal new static OblaLio.IPart Unwrap(string argName, Part wrapper)
        {
            return (OblaLio.IPart)DocObject.Unwrap(argName, (DocObject)wrapper);
        }

        /// <summary>
        /// The wrappers of the part's children, through the registered creators: the master
        /// wrapper of a master child, the general wrapper of an occurrence.
        /// </summary>
        static ICollection<TWrapper> Wrap<TWrapper>(IEnumerable<IEvaluation> subjects) where TWrapper : class, IDocObject
        {
            return subjects.Select(subject => (TWrapper)DocObjectGeneral.Wrap(subject)).ToArray();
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
            if (TypeHelper.IsType<IDesignMesh>(childType))
                return DocObjectHelper.Filter(part.Meshes, childType);
            if (TypeHelper.IsType<IDesignCurve>(childType))
                return DocObjectHelper.Filter(((IDesignCurveParent)this).Curves, childType);
            if (TypeHelper.IsType<IDatumPlane>(childType))
                return DocObjectHelper.Filter(part.DatumPlanes, childType);
            if (TypeHelper.IsType<IDatumLine>(childType))
                return DocObjectHelper.Filter(part.DatumLines, childType);
            if (TypeHelper.IsType<IDatumFeature>(childType))
                return DocObjectHelper.Filter(part.DatumFeatures, childType);
            if (TypeHelper.IsType<ICoordinateSystem>(childType))
                return DocObjectHelper.Filter(part.CoordinateSystems, childType);
            if (TypeHelper.IsType<ISpotWeldJoint>(childType))
                return DocObjectHelper.Filter(part.SpotWeldJoints, childType);
            if (TypeHelper.IsType<IBeam>(childType))
                return DocObjectHelper.Filter(part.Beams, childType);
            if (TypeHelper.IsType<IMatingCondition>(childType))
                return DocObjectHelper.Filter(part.MatingConditions, childType);
            if (TypeHelper.IsType<IImage>(childType))
                return DocObjectHelper.Filter(((IImageParent)this).Images, childType);
            if (TypeHelper.IsType<ICustomObject>(childType))
                return DocObjectHelper.Filter(((ICustomObjectParent)this).CustomObjects, childType);
            return base.GetChildren(childType);
        }

        #region IPart Members

        public new Moniker<Part> Moniker
        {
            get { return Moniker<Part>.GetMoniker(Subject); }
        }

        Moniker<IPart> IPart.Moniker
        {
            get { return Moniker<IPart>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A part wrapper is never an occurrence: it is its own master and has no original.
        /// </summary>
        Part IPart.Master
        {
            get { return this; }
        }

        IPart IPart.Original
        {
            get { return null; }
        }

        public new IPart GetOccurrence(IList<Instance> instancePath)
        {
            return (IPart)base.GetOccurrence(instancePath);
        }

        public new IPart GetOccurrence(Instance instance)
        {
            return (IPart)base.GetOccurrence(instance);
        }

        public new IPart GetOccurrence(IDocObject companionOcc)
        {
            return (IPart)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// The instance that places the part; null for a part at the top of its document.
        /// </summary>
        public new IInstance Parent
        {
            get { return (IInstance)base.Parent; }
        }

        /// <summary>
        /// The sheet-metal aspect of the part; null when the part is no folded sheet-metal part.
        /// </summary>
        public SheetMetalAspect SheetMetal
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return SheetMetalAspect.GetAspect(Subject); }); }
        }

        ISheetMetalAspect IPart.SheetMetal
        {
            get { return SheetMetal; }
        }

        ICollection<IComponent> IPart.Components
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<IComponent>(Subject.Components.Cast<IEvaluation>()); }); }
        }

        ICollection<IDesignBody> IPart.Bodies
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<IDesignBody>(Subject.Bodies.Cast<IEvaluation>()); }); }
        }

        ICollection<IDesignMesh> IPart.Meshes
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<IDesignMesh>(((IEvaluation)Subject).GetChildren<OblaLio.IMesh>().Cast<IEvaluation>()); }); }
        }

        ICollection<IDatumPlane> IPart.DatumPlanes
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<IDatumPlane>(Subject.Datums.Cast<IEvaluation>()); }); }
        }

        ICollection<IDatumLine> IPart.DatumLines
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<IDatumLine>(((IEvaluation)Subject).GetChildren<OblaLio.IDatumLine>().Cast<IEvaluation>()); }); }
        }

        ICollection<IDatumFeature> IPart.DatumFeatures
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<IDatumFeature>(((IEvaluation)Subject).GetChildren<OblaLio.IDatumFeature>().Cast<IEvaluation>()); }); }
        }

        ICollection<ICoordinateSystem> IPart.CoordinateSystems
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<ICoordinateSystem>(PartHelper.GetCoordinateSystems(Subject).Cast<IEvaluation>()); }); }
        }

        ICollection<ISpotWeldJoint> IPart.SpotWeldJoints
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<ISpotWeldJoint>(((IEvaluation)Subject).GetChildren<OblaLio.ISpotWeld>().Cast<IEvaluation>()); }); }
        }

        ICollection<IBeam> IPart.Beams
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<IBeam>(((IEvaluation)Subject).GetChildren<OblaLio.IBeam>().Cast<IEvaluation>()); }); }
        }

        ICollection<IMatingCondition> IPart.MatingConditions
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<IMatingCondition>(Subject.MatingConditions.Cast<IEvaluation>()); }); }
        }

        /// <summary>
        /// The part's design curves that lie in the given plane.
        /// </summary>
        ICollection<IDesignCurve> IPart.GetDesignCurvesInPlane(Plane plane)
        {
            return RemoteObject.Result(Access.Read, UseThread.Any,
                delegate { return Wrap<IDesignCurve>(DesignCurveHelper.GetSketchCurvesInPlane(Subject, Plane.Unwrap("plane", plane)).Cast<IEvaluation>()); });
        }

        /// <summary>
        /// True when the curve is in one of the part's sketches, false when it is in its drafting
        /// curves; the curve must belong to the part.
        /// </summary>
        bool IPart.IsSketchCurve(IDesignCurve desCurve)
        {
            Argument.ObjectIsNotNull("desCurve", desCurve);
            return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return PartHelper.IsSketchCurve(Subject, desCurve); });
        }

        /// <summary>
        /// Moves the curve between the part's sketch and drafting curves.
        /// </summary>
        void IPart.SetSketchCurve(IDesignCurve desCurve, bool isSketchCurve)
        {
            Argument.ObjectIsNotNull("desCurve", desCurve);
            RemoteObject.Execute(Access.Write, UseThread.Any, delegate { PartHelper.SetSketchCurve(Subject, desCurve, isSketchCurve); });
        }

        /// <summary>
        /// How instances and patterns of the part share geometry; a mode this version does not
        /// name reads as None.
        /// </summary>
        public ShareTopology ShareTopology
        {
            get
            {
                return RemoteObject.Result(Access.Read, UseThread.Any, delegate
                {
                    switch (Subject.ShareTopology)
                    {
                        case OblaLio.ShareTopologyType.Share:
                            return ShareTopology.Share;
                        case OblaLio.ShareTopologyType.Merge:
                            return ShareTopology.Merge;
                        default:
                            return ShareTopology.None;
                    }
                });
            }
        }

        /// <summary>
        /// True when the part holds nothing.
        /// </summary>
        public bool IsEmpty
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return global::OblaLio.PartHelper.IsEmpty(Subject); }); }
        }

        #endregion

        #region IDesignCurveParent Members

        public ICollection<DesignCurve> Curves
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<DesignCurve>(DesignCurveHelper.GetSketchCurves(Subject).Cast<IEvaluation>()); }); }
        }

        IDesignCurveParentMaster IDesignCurveParent.Master
        {
            get { return this; }
        }

        ICollection<IDesignCurve> IDesignCurveParent.Curves
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<IDesignCurve>(DesignCurveHelper.GetSketchCurves(Subject).Cast<IEvaluation>()); }); }
        }

        #endregion

        #region IImageParent Members

        public ICollection<Image> Images
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<Image>(((IEvaluation)Subject).GetChildren<OblaLio.IRefImage>().Cast<IEvaluation>()); }); }
        }

        IImageParentMaster IImageParent.Master
        {
            get { return this; }
        }

        ICollection<IImage> IImageParent.Images
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<IImage>(((IEvaluation)Subject).GetChildren<OblaLio.IRefImage>().Cast<IEvaluation>()); }); }
        }

        #endregion

        #region ICustomObjectParent Members

        public ICollection<CustomObject> CustomObjects
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return CustomObject.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.ICustomObject>()); }); }
        }

        ICustomObjectParentMaster ICustomObjectParent.Master
        {
            get { return this; }
        }

        ICollection<ICustomObject> ICustomObjectParent.CustomObjects
        {
            get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap<ICustomObject>(((IEvaluation)Subject).GetChildren<OblaLio.ICustomObject>().Cast<IEvaluation>()); }); }
        }

        #endregion

        #region Wrapper Creator
        [Extension(typeof(OblaLio.IPart))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Part((OblaLio.IPart)subject);
            }
        }
        #endregion Wrapper Creator
    }
}
