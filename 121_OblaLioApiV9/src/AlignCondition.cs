using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A condition that aligns two geometric objects, such as axes or planes, at an offset.
    /// </summary>
    public class AlignCondition : GeometricCondition, IAlignCondition
    {
        internal AlignCondition(OblaLio.IMatingCondition subject) : base(subject) { }

        OblaLio.IMatingCondition Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static new AlignCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (AlignCondition)GeometricCondition.Wrap(subject);
        }

        internal static new OblaLio.IMatingCondition Unwrap(string argName, AlignCondition wrapper)
        {
            return GeometricCondition.Unwrap(argName, wrapper);
        }

        #endregion

        #region IAlignCondition Members

        public new Moniker<AlignCondition> Moniker { get { return Moniker<AlignCondition>.GetMoniker(Subject); } }

        Moniker<IAlignCondition> IAlignCondition.Moniker { get { return Moniker<IAlignCondition>.GetMoniker(Subject); } }

        AlignCondition IAlignCondition.Master { get { return this; } }

        IAlignCondition IAlignCondition.Original { get { return null; } }

        public new IAlignCondition GetOccurrence(IList<Instance> instancePath) { return (IAlignCondition)base.GetOccurrence(instancePath); }

        public new IAlignCondition GetOccurrence(Instance instance) { return (IAlignCondition)base.GetOccurrence(instance); }

        public new IAlignCondition GetOccurrence(IDocObject companionOcc) { return (IAlignCondition)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The distance kept between the aligned geometries.
        /// </summary>
        public double Offset
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Offset; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.Offset = value; }); }
        }

        #endregion

        /// <summary>
        /// Reached through the type switch of MatingCondition's creator.
        /// </summary>
        [Extension(typeof(OblaLio.IMatingCondition))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new AlignCondition((OblaLio.IMatingCondition)subject);
            }
        }
    }
}
