using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using Line = OblaLio.Api.V9.Geometry.Line;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A design axis seen through an occurrence: its line is the occurrence's.
    /// </summary>
    internal class DesignAxisGeneral : DocObjectGeneral, IDesignAxis
    {
        internal DesignAxisGeneral(OblaLio.IDatumAxisOcc subject) : base(subject) { }

        internal new OblaLio.IDatumAxisOcc RawSubject { get { return (OblaLio.IDatumAxisOcc)base.RawSubject; } }

        OblaLio.IDatumAxisOcc Subject { get { return (OblaLio.IDatumAxisOcc)Unwrap("this", this); } }

        #region Static Members

        internal static IDesignAxis Wrap(OblaLio.IDatumAxis subject)
        {
            return (IDesignAxis)DocObjectGeneral.Wrap(subject);
        }

        internal static OblaLio.IDatumAxis Unwrap(string argName, IDesignAxis wrapper)
        {
            return (OblaLio.IDatumAxis)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IDesignAxis Members

        public new Moniker<IDesignAxis> Moniker { get { return Moniker<IDesignAxis>.GetMoniker(Subject); } }

        public new IDesignAxis Original { get { return (IDesignAxis)base.Original; } }

        public new DesignAxis Master { get { return (DesignAxis)base.Master; } }

        public new IDesignAxis GetOccurrence(IList<Instance> instancePath) { return (IDesignAxis)base.GetOccurrence(instancePath); }

        public new IDesignAxis GetOccurrence(Instance instance) { return (IDesignAxis)base.GetOccurrence(instance); }

        public new IDesignAxis GetOccurrence(IDocObject companionOcc) { return (IDesignAxis)base.GetOccurrence(companionOcc); }

        #endregion

        #region IHasCurveShape Members

        public ICurveShape<Line> Shape
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (ICurveShape<Line>)new CurveShape<Line>(Line.Wrap(Subject.Line), false); }); }
        }

        ICurveShape IHasCurveShape.Shape { get { return Shape; } }

        IShape IHasShape.Shape { get { return Shape; } }

        #endregion

        [Extension(typeof(OblaLio.IDatumAxisOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignAxisGeneral((OblaLio.IDatumAxisOcc)subject);
            }
        }
    }
}
