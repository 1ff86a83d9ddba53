using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    /// <cadref core="true"> OblaLio::IFacePointOcc </cadref>
    internal class FacePointGeneral : DocObjectGeneral, IFacePoint
    {
        internal FacePointGeneral(IFacePointOcc subject) : base(subject) { }

        #region public and internal properties
        #region internal
        #endregion

        private IFacePointOcc Subject
        {
            // Unwrap returns the base interface. The cast relies on the Creator below only
            // wrapping IFacePointOcc subjects.
            get { return (IFacePointOcc)Unwrap("this", this); }
        }

        #endregion
        #region Wrapping:

        internal static new OblaLio.IFacePoint Unwrap(
          string argName,
          IFacePoint wrapper)
        {
            return (OblaLio.IFacePoint)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// This registers the wrapper for face point occurrences, so an IFacePointOcc subject is
        /// wrapped as a FacePointGeneral.
        /// </summary>
        [Extension(typeof(IFacePointOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new FacePointGeneral((IFacePointOcc)subject);
            }
        }

        #endregion

        #region Moniker
        /// <summary> The remotable moniker of this object. </summary>
        /// <exception cref="System.InvalidOperationException"> Not supported on this object. </exception>
        public Moniker<IFacePoint> Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<IFacePoint>.GetMoniker(Subject);
            }
        }
        #endregion

        #region IFacePointImplementation
        public new IFacePoint Original
        {
            get { return (IFacePoint)base.Original; }
        }

        public new FacePoint Master
        {
            get { return (FacePoint)base.Master; }
        }

        //Hides base version only. For reasons see IDocObject.GetOccurrence
        /// <summary> Gets the IFacePoint occurrence for this master. </summary>
        public new IFacePoint GetOccurrence(IList<Instance> instancePath)
        {
            return (IFacePoint)base.GetOccurrence(instancePath);
        }

        //Hides base version only. For reasons see IDocObject.GetOccurrence
        /// <summary> Gets the IFacePoint occurrence for this master. Assumes the master is under
        /// a single instance of its cached-full or over level context.  EEP </summary> 
        public new IFacePoint GetOccurrence(Instance instance)
        {
            return (IFacePoint)base.GetOccurrence(instance);
        }

        //Hides base version only. For reasons see IDocObject.GetOccurrence
        /// <summary> Gets the IFacePoint occurrence for this master corresponding to the
        /// given occurrence.  EEP </summary> 
        public new IFacePoint GetOccurrence(IDocObject companionOcc)
        {
            return (IFacePoint)base.GetOccurrence(companionOcc);
        }

        /// <summary> The parent of this face point. </summary>
        public new IDesignFace Parent
        {
            get { return (IDesignFace)base.Parent; }
        }

        /// <summary> The position of the face point. </summary>
        public Point Position
        {
            // The master's position is mapped into occurrence space with the inverse of the
            // occurrence-to-master transform. For example, if the transform shifts by +10 in x, a
            // master point at x=15 gives x=5 here.
            get { return TransformToMaster.Inverse * Master.Position; }
        }

        /// <summary> The type of the design point. </summary>
        public FacePointType Type
        {
            // Type does not change between occurrences, so it is taken straight from the master.
            get { return Master.Type; }
        }
        #endregion
    }
}
