using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using Line = OblaLio.Api.V9.Geometry.Line;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A design axis: the axis of a revolved face, or one placed in a part.
    /// </summary>
    public class DesignAxis : DocObject, IDesignAxis
    {
        internal DesignAxis(OblaLio.IDatumAxis subject) : base(subject) { }

        OblaLio.IDatumAxis Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static DesignAxis Wrap(OblaLio.IDatumAxis subject)
        {
            return (DesignAxis)DocObject.Wrap(subject);
        }

        internal static OblaLio.IDatumAxis Unwrap(string argName, DesignAxis wrapper)
        {
            return (OblaLio.IDatumAxis)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region IDesignAxis Members

        public new Moniker<DesignAxis> Moniker { get { return Moniker<DesignAxis>.GetMoniker(Subject); } }

        Moniker<IDesignAxis> IDesignAxis.Moniker { get { return Moniker<IDesignAxis>.GetMoniker(Subject); } }

        DesignAxis IDesignAxis.Master { get { return this; } }

        IDesignAxis IDesignAxis.Original { get { return null; } }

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

        [Extension(typeof(OblaLio.IDatumAxis))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignAxis((OblaLio.IDatumAxis)subject);
            }
        }
    }
}
