/*
 * Wraps a weld occurrence. Geometry is computed from the occurrence subject inside a RemoteObject
 * read call. Every weld parameter (sequence id, sizes, length, volume, mass, time, rod length and
 * the intermittent data) is forwarded to the unique-level Master, so an occurrence always reports
 * the same values as its master. Wrap and Unwrap convert single objects and collections through
 * DocObjectGeneral, with each collection element passed through the single-object version. Creator
 * builds a WeldGeneral by casting the evaluation to the weld occurrence interface.
 */
using System.Collections;
using System.Collections.Generic;
using SC = OblaLio;

using OblaLio.Collections;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    // OCC
    internal class WeldGeneral : DocObjectGeneral, IWeld
    {

        #region Construction
        internal WeldGeneral(IWeldObjectOcc subject) : base(subject) { }
        internal new IWeldObjectOcc RawSubject { get { return (IWeldObjectOcc)base.RawSubject; } }
        /// <summary>
        /// The static Unwrap yields the weld object type, so this cast to the occurrence interface
        /// throws if the unwrapped object is not an occurrence.
        /// </summary>
        private IWeldObjectOcc Subject { get { return (IWeldObjectOcc)Unwrap("this", this); } }
        #endregion

        #region Wrapper methods
        internal static new IWeld Wrap(IWeldObject subject)
        {
            // The result is typed to IWeld, not to this class.
            return (IWeld)DocObjectGeneral.Wrap(subject);
        }

        internal static new ICollection<IWeld> Wrap(ICollection<IWeldObject> subjects)
        {
            // Each element is wrapped by the single-object Wrap.
            return OblaLio.Collections.CollectionHelper.ToArray<IWeldObject, IWeld>(subjects, Wrap);
        }
        
        internal static new IList<IWeld> Wrap(IList<IWeldObject> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<IWeldObject, IWeld>(subjects, Wrap);
        }

        internal static new IWeldObject Unwrap(string argName, IWeld wrapper)
        {
            return (IWeldObject)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static new ICollection<IWeldObject> Unwrap(string argName, ICollection<IWeld> wrappers)
        {
            // argName is captured, so every element's failure is reported under the collection's
            // name.
            return OblaLio.Collections.CollectionHelper.ToArray<IWeld, IWeldObject>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static new IList<IWeldObject> Unwrap(string argName, IList<IWeld> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<IWeld, IWeldObject>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        #endregion

        #region IWeld members


        public new Moniker<IWeld> Moniker
        {
            // The moniker is built from the occurrence subject, not from the master.
            get { return OblaLio.Api.V23.Moniker<IWeld>.GetMoniker(Subject); }
        }


        public new IWeld Original
        {
            // Comes from the base and is only narrowed to IWeld.
            get { return (IWeld)base.Original; }
        }

        public new Weld Master
        {
            // Casts to the unique-level Weld; every parameter property below depends on this cast
            // succeeding and reads through its result.
            get { return (Weld)base.Master; }
        }


        public new IWeld GetOccurrence(IList<Instance> instancePath)
        {
            return (IWeld)base.GetOccurrence(instancePath);
        }

        public new IWeld GetOccurrence(Instance instance)
        {
            return (IWeld)base.GetOccurrence(instance);
        }

        public new IWeld GetOccurrence(IDocObject companionOcc)
        {
            return (IWeld)base.GetOccurrence(companionOcc);
        }

        public new IPart Parent
        {
            // The parent is narrowed to the IPart interface, while the unique level returns the
            // concrete Part.
            get { return (IPart)base.Parent; }
        }



        public IList< IList<ITrimmedCurve> > Geometry
        {
            get
            {
                // Unlike the parameter properties, the curve chains come from the occurrence
                // subject itself and are computed under the read access requested here.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
                  {
                      return FilletWeldHelper.GetCurveChains(Subject);
                  });
            }
        }

        public int SequenceId
        {
            // No value is cached: each call evaluates base.Master again, and the master reads
            // Subject.Parameters on every call.
            get { return Master.SequenceId; }
        }

        public string DisplayName
        {
            get { return Master.DisplayName; }
        }

        public double Size1
        {
            get { return Master.Size1; }
        }

        public double Size2
        {
            get { return Master.Size2; }
        }

        public double Length
        {
            get { return Master.Length; }
        }

        public double Volume
        {
            get { return Master.Volume; }
        }

        public double Mass
        {
            get { return Master.Mass; }
        }

        public double Time
        {
            get { return Master.Time; }
        }

        public double RodLength
        {
            get { return Master.RodLength; }
        }

        public bool IsIntermittent
        {
            get { return Master.IsIntermittent; }
        }

        public WeldIntermittentParameters IntermittentParameters
        {
            // The master builds a new WeldIntermittentParameters struct from its intermittent data
            // on each call, so every read is a fresh copy.
            get { return Master.IntermittentParameters; }
        }
        #endregion IWeld members

        #region Creator
        [Extension(typeof(IWeldObject))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // An evaluation that does not implement the occurrence interface makes this cast
                // throw InvalidCastException.
                return new WeldGeneral((IWeldObjectOcc)subject);
            }
        }
        #endregion Creator
    }
}
