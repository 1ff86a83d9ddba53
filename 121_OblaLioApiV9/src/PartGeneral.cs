using System;
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A part seen through an occurrence: its bodies, components, datums and curves are the
    /// occurrences of the master's.
    /// </summary>
    internal class PartGeneral : DocObjectGeneral, IPart, IDesignCurveParent, IImageParent
    {
        internal PartGeneral(OblaLio.IPartOcc subject) : base(subject) { }

        internal new OblaLio.IPartOcc RawSubject { get { return (OblaLio.IPartOcc)base.RawSubject; } }

        OblaLio.IPartOcc Subject { get { return (OblaLio.IPartOcc)Unwrap("this", this); } }

        #region Static Members

        internal static IPart Wrap(OblaLio.IPart subject)
        {
            return (IPart)DocObjectGeneral.Wrap(subject);
        }

        internal static OblaLio.IPart Unwrap(string argName, IPart wrapper)
        {
            return (OblaLio.IPart)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        protected override List<IDocObject> Children
        {
            get { return DesignCurveHelper.GetChildren(this, base.Children); }
        }

        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<IInstance>(childType))
                return DocObjectHelper.Filter(Components, childType);
            if (TypeHelper.IsType<IDesignBody>(childType))
                return DocObjectHelper.Filter(Bodies, childType);
            if (TypeHelper.IsType<IDesignCurve>(childType))
                return DocObjectHelper.Filter(Curves, childType);
            if (TypeHelper.IsType<IDatumPlane>(childType))
                return DocObjectHelper.Filter(DatumPlanes, childType);
            if (TypeHelper.IsType<IDatumLine>(childType))
                return DocObjectHelper.Filter(DatumLines, childType);
            if (TypeHelper.IsType<ICoordinateSystem>(childType))
                return DocObjectHelper.Filter(CoordinateSystems, childType);
            if (TypeHelper.IsType<ISpotWeldJoint>(childType))
                return DocObjectHelper.Filter(SpotWeldJoints, childType);
            if (TypeHelper.IsType<IBeam>(childType))
                return DocObjectHelper.Filter(Beams, childType);
            if (TypeHelper.IsType<IMatingCondition>(childType))
                return DocObjectHelper.Filter(MatingConditions, childType);
            if (TypeHelper.IsType<IImage>(childType))
                return DocObjectHelper.Filter(Images, childType);
            return base.GetChildren(childType);
        }

        #region IPart Members

        public new Moniker<IPart> Moniker { get { return Moniker<IPart>.GetMoniker(Subject); } }

        public new IPart Original { get { return (IPart)base.Original; } }

        public new Part Master { get { return (Part)base.Master; } }

        public new IPart GetOccurrence(IList<Instance> instancePath) { return (IPart)base.GetOccurrence(instancePath); }

        public new IPart GetOccurrence(Instance instance) { return (IPart)base.GetOccurrence(instance); }

        public new IPart GetOccurrence(IDocObject companionOcc) { return (IPart)base.GetOccurrence(companionOcc); }

        public new IInstance Parent { get { return (IInstance)base.Parent; } }

        /// <summary>
        /// V9 has no occurrence form of the sheet-metal aspect: an occurrence answers with its
        /// master part's aspect.
        /// </summary>
        public ISheetMetalAspect SheetMetal
        {
            get { return Master.SheetMetal; }
        }

        public ICollection<IComponent> Components
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ComponentGeneral.Wrap(Subject.Components); }); }
        }

        public ICollection<IDesignBody> Bodies
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignBodyGeneral.Wrap(Subject.Bodies); }); }
        }

        public ICollection<IDatumPlane> DatumPlanes
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DatumPlaneGeneral.Wrap(Subject.Datums); }); }
        }

        public ICollection<IDatumLine> DatumLines
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DatumLineGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.IDatumLine>()); }); }
        }

        public ICollection<ICoordinateSystem> CoordinateSystems
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return CoordinateSystemGeneral.Wrap(PartHelper.GetCoordinateSystems(Subject)); }); }
        }

        public ICollection<ISpotWeldJoint> SpotWeldJoints
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SpotWeldJointGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.ISpotWeld>()); }); }
        }

        public ICollection<IBeam> Beams
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return BeamGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.IBeam>()); }); }
        }

        public ICollection<IMatingCondition> MatingConditions
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return MatingConditionGeneral.Wrap(Subject.MatingConditions); }); }
        }

        public ICollection<IDesignCurve> GetDesignCurvesInPlane(Plane plane)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                delegate { return DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurvesInPlane(Subject, Plane.Unwrap("plane", plane))); });
        }

        public bool IsSketchCurve(IDesignCurve desCurve)
        {
            Argument.ObjectIsNotNull("desCurve", desCurve);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return PartHelper.IsSketchCurve(Subject, desCurve); });
        }

        public void SetSketchCurve(IDesignCurve desCurve, bool isSketchCurve)
        {
            Argument.ObjectIsNotNull("desCurve", desCurve);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { PartHelper.SetSketchCurve(Subject, desCurve, isSketchCurve); });
        }

        public bool ShareTopology
        {
            get { return Master.ShareTopology; }
        }

        #endregion

        #region IDesignCurveParent Members

        IDesignCurveParentMaster IDesignCurveParent.Master { get { return Master; } }

        public ICollection<IDesignCurve> Curves
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurves(Subject)); }); }
        }

        #endregion

        #region IImageParent Members

        IImageParentMaster IImageParent.Master { get { return Master; } }

        public ICollection<IImage> Images
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ImageGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.IRefImage>()); }); }
        }

        #endregion

        [Extension(typeof(OblaLio.IPartOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new PartGeneral((OblaLio.IPartOcc)subject);
            }
        }
    }
}
