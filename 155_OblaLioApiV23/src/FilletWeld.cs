/*
 * Wraps an internal OblaLio.IFilletWeld as the public master-level fillet weld, adding trajectory
 * length, side count and the all-around flag to what Weld supplies. Those three values are read
 * directly from the subject's Parameters, cast to FilletWeldData, with no RemoteObject call. As a
 * master it reports itself as Master and null as Original. The static Wrap and Unwrap overloads
 * delegate to Weld and cast the result. ToString builds a one-line summary for debugging, and the
 * nested Creator is what builds the wrapper for OblaLio.IFilletWeld subjects.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;

namespace OblaLio.Api.V23
{
    public class FilletWeld : Weld, IFilletWeld
    {
        internal FilletWeld(OblaLio.IFilletWeld subject) : base(subject)
        {
        }

        /// <summary>
        /// Goes through the static Unwrap on every access, so the subject is not held in a field.
        /// </summary>
        OblaLio.IFilletWeld Subject
        {
            get { return Unwrap("this", this); }
        }

        #region Wrap/Unwrap

        internal static new FilletWeld Wrap(OblaLio.IFilletWeld subject)
        {
            // The cast assumes Weld.Wrap produced a FilletWeld for a fillet-weld subject.
            return (FilletWeld)Weld.Wrap(subject);
        }

        internal static new ICollection<FilletWeld> Wrap(ICollection<OblaLio.IFilletWeld> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new IList<FilletWeld> Wrap(IList<OblaLio.IFilletWeld> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new OblaLio.IFilletWeld Unwrap(string argName, FilletWeld wrapper)
        {
            return (OblaLio.IFilletWeld)Weld.Unwrap(argName, wrapper);
        }

        internal static new ICollection<OblaLio.IFilletWeld> Unwrap(string argName, ICollection<FilletWeld> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(FilletWeld wrapper)
            {
                return Unwrap(argName, wrapper);
            }
            );
        }
        
        internal static new IList<OblaLio.IFilletWeld> Unwrap(string argName, IList<FilletWeld> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(FilletWeld wrapper)
            {
                return Unwrap(argName, wrapper);
            }
            );
        }
        #endregion

        /// <summary>
        /// A second constructor that accepts any IEvaluation. Unlike the typed constructor, the
        /// type is not checked here, so a wrong subject shows up only when Subject is cast.
        /// </summary>
        internal FilletWeld(IEvaluation subject) : base(subject)
		{
		}
		
        /// <summary>
        /// QA: HELPID Overridden_Moniker
        /// </summary>
		public new Moniker<FilletWeld> Moniker
		{
			// Hides the base Moniker with one typed as FilletWeld. The explicit
			// IFilletWeld.Moniker below builds its own moniker from the same subject.
			get { return OblaLio.Api.V23.Moniker<FilletWeld>.GetMoniker(Subject); }
		}

        Moniker<IFilletWeld> IFilletWeld.Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IFilletWeld>.GetMoniker(Subject); }
        }

        FilletWeld IFilletWeld.Master
        {
            // The master wrapper is its own master, so FilletWeldGeneral.Master can return this
            // object.
            get { return this; }
        }
        
        IFilletWeld IFilletWeld.Original
        {
            // A master has no original, so this is null.
            get { return null; }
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

        #region IFilletWeld Members

        /// <summary>
        /// QA: HELPID Not_Applicable
        /// </summary>
        public double TrajectoryLength
        {
            // Parameters is cast to FilletWeldData on each read. A subject with other parameter
            // data throws InvalidCastException.
            get { return (((OblaLio.Modeler.FilletWeldData)Subject.Parameters).TrajectoryLength); }
        }

        /// <summary>
        /// QA: HELPID Not_Applicable
        /// </summary>
        public int NumberOfSides
        {
            get { return (((OblaLio.Modeler.FilletWeldData)Subject.Parameters).NumberOfSides); }
        }

        /// <summary>
        /// QA: HELPID Not_Applicable
        /// </summary>
        public bool AllAround
        {
            get { return (((OblaLio.Modeler.FilletWeldData)Subject.Parameters).AllAround); }
        }
        public override string ToString()
        {
            // Builds a line like "Name W1, TrajectoryLength 12.5, NumberOfSides 2, AllAround
            // False, SequenceId 3, ..." and ends with IsIntermittent.
            var wrapperInfo = string.Format("Name {0}, ", this.DisplayName) +
                String.Format("TrajectoryLength {0}, NumberOfSides {1}, AllAround {2}, ", TrajectoryLength, NumberOfSides, AllAround) +
                String.Format("SequenceId {0}, ", SequenceId) +
                String.Format("Size1 {0}, Size2 {1}, Length {2}, ", Size1, Size2, Length) +
                String.Format("Volume {0}, Mass {1}, Time {2}, ", Volume , Mass , Time) +
                String.Format("IsIntermittent {0}", IsIntermittent);
            // Intermittent data is added only for intermittent welds, so for a continuous weld the
            // text ends at "IsIntermittent False".
            if (IsIntermittent)
                wrapperInfo += String.Format(", IntData = [ {0} ]", IntermittentParameters);
            return wrapperInfo;
        }

        #endregion
        [Extension(typeof(OblaLio.IFilletWeld))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Registered through the Extension attribute for OblaLio.IFilletWeld subjects, and
                // uses the typed constructor.
                return new FilletWeld((OblaLio.IFilletWeld)subject);
            }
        }
    }
}
