/*
 * Wraps a fillet-weld occurrence (IFilletWeldOcc) as the public IFilletWeld. Only the typing of
 * Moniker, Original, Master and GetOccurrence is added here; the rest comes from WeldGeneral. The
 * trajectory length, side count and all-around flag are not read from the occurrence. Each
 * property asks the FilletWeld master instead, so an occurrence always reports its master's
 * values. The nested Creator builds this wrapper for IFilletWeldOcc subjects.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
namespace OblaLio.Api.V23
{
    internal class FilletWeldGeneral : WeldGeneral, IFilletWeld
    {
        #region Members

        internal FilletWeldGeneral(IFilletWeldOcc subject)
            : base(subject)
        {
        }

        internal new IFilletWeldOcc RawSubject
        {
            get { return (IFilletWeldOcc)base.RawSubject; }
        }

        IFilletWeldOcc Subject
        {
            // Resolved through the static Unwrap with the name "this" and cast to the occurrence
            // interface.
            get { return (IFilletWeldOcc)Unwrap("this", this); }
        }
        #endregion
        #region Wrap/Unwrap

        internal static new IFilletWeld Wrap(OblaLio.IFilletWeld subject)
        {
            // WeldGeneral.Wrap does the wrapping, and the result is cast to IFilletWeld.
            return (IFilletWeld)WeldGeneral.Wrap(subject);
        }

        internal static new ICollection<IFilletWeld> Wrap(ICollection<OblaLio.IFilletWeld> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new IList<IFilletWeld> Wrap(IList<OblaLio.IFilletWeld> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new OblaLio.IFilletWeld Unwrap(string argName, IFilletWeld wrapper)
        {
            return (OblaLio.IFilletWeld)WeldGeneral.Unwrap(argName, wrapper);
        }

        internal static new ICollection<OblaLio.IFilletWeld> Unwrap(string argName, ICollection<IFilletWeld> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IFilletWeld wrapper)
            {
                return Unwrap(argName, wrapper);
            }
            );
        }

        internal static new IList<OblaLio.IFilletWeld> Unwrap(string argName, IList<IFilletWeld> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IFilletWeld wrapper)
            {
                return Unwrap(argName, wrapper);
            }
            );
        }
        #endregion
        #region IFilletWeld Members

        public Moniker<IFilletWeld> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IFilletWeld>.GetMoniker(Subject); }
        }

        public new IFilletWeld Original
        {
            get { return (IFilletWeld)base.Original; }
        }

        public new FilletWeld Master
        {
            // The base master is cast to the concrete FilletWeld, and the three properties below
            // rely on this.
            get { return (FilletWeld)base.Master; }
        }

        #region IDocObject Members

        public new IFilletWeld GetOccurrence(IList<Instance> instancePath)
        {
            return (IFilletWeld)base.GetOccurrence(instancePath);
        }

        public new IFilletWeld GetOccurrence(Instance instance)
        {
            return (IFilletWeld)base.GetOccurrence(instance);
        }

        public new IFilletWeld GetOccurrence(IDocObject companionOcc)
        {
            return (IFilletWeld)base.GetOccurrence(companionOcc);
        }

        #endregion

        /// <summary>
        /// QA: HELPID Not_Applicable
        /// </summary>
        public double TrajectoryLength
        {
            // Goes to the master, so this runs FilletWeld's cast of Parameters to FilletWeldData.
            get { return (Master.TrajectoryLength); }
        }

        /// <summary>
        /// QA: HELPID Not_Applicable
        /// </summary>
        public int NumberOfSides
        {
            get { return Master.NumberOfSides; }
        }

        /// <summary>
        /// QA: HELPID Not_Applicable
        /// </summary>
        public bool AllAround
        {
            get { return Master.AllAround; }
        }
        #endregion
        [Extension(typeof(IFilletWeldOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Registered through the Extension attribute for IFilletWeldOcc subjects. The cast
                // throws if it is given any other kind of subject.
                return new FilletWeldGeneral((IFilletWeldOcc)subject);
            }
        }
    }
}
