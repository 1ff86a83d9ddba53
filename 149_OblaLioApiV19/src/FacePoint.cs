using System;
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    /// <summary> A point on a design face. </summary>
    /// <cadref core="true"> OblaLio::IFacePoint </cadref>
    public class FacePoint :
      DocObject,
      IFacePoint,
      IHasExportIdentifier
    {


        #region Wrapping:

        internal FacePoint(OblaLio.IFacePoint subject)
          : base(subject)
        {
        }

        private OblaLio.IFacePoint Subject
        {
            // The wrapped subject is read on each access.
            get { return Unwrap("this", this); }
        }

        internal static new FacePoint Wrap(OblaLio.IFacePoint subject)
        {

            // The cast relies on the registered Creator below returning a FacePoint for an
            // IFacePoint subject.
            return (FacePoint)OblaLio.Api.V19.DocObject.Wrap(subject);
        }

        internal static new ICollection<FacePoint> Wrap(

          ICollection<OblaLio.IFacePoint> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new IList<FacePoint> Wrap(

          IList<OblaLio.IFacePoint> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new OblaLio.IFacePoint Unwrap(
          string argName,
          FacePoint wrapper)
        {
            return (OblaLio.IFacePoint)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.IFacePoint> Unwrap(
          string argName,
          ICollection<FacePoint> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(FacePoint wrapper)
            {
                return Unwrap(argName, wrapper);
            }
            );
        }

        internal static IList<OblaLio.IFacePoint> Unwrap(
          string argName,
          IList<FacePoint> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(FacePoint wrapper)
            {
                return Unwrap(argName, wrapper);
            }
            );
        }

        /// <summary>
        /// This registers the wrapper for master face points. Occurrences are handled by
        /// FacePointGeneral.
        /// </summary>
        [Extension(typeof(OblaLio.IFacePoint))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new FacePoint((OblaLio.IFacePoint)subject);
            }
        }

        #endregion

        #region Moniker
        /// <summary> The remotable moniker of this object. </summary>
        /// <exception cref="InvalidOperationException"> Not supported on this object. </exception>
        public Moniker<FacePoint> Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<FacePoint>.GetMoniker(Subject);
            }
        }

        /// <summary> The remotable moniker of this object.EEP </summary>
        Moniker<IFacePoint> IFacePoint.Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<IFacePoint>.GetMoniker(Subject);
            }
        }
        #endregion

        #region IFacePointImplementation
        /// <summary>
        /// A master is its own master and has no original.
        /// </summary>
        FacePoint IFacePoint.Master
        {
            get { return this; }
        }

        IFacePoint IFacePoint.Original
        {
            get { return null; }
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

        /// <summary> The parent of this face point. EEP </summary>
        public new IDesignFace Parent
        {
            // The cast assumes the parent of a face point is always a design face.
            get { return (IDesignFace)base.Parent; }
        }

        IDesignFace IFacePoint.Parent
        {
            get { return Parent; }
        }

        /// <summary> The position of the face point. </summary>
        public OblaLio.Api.V19.Geometry.Point Position
        {

            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    var pt = Subject.Point;

                    // The internal point is converted to an API Point inside the remote read, so
                    // the returned value comes from a single read.
                    return OblaLio.Api.V19.Geometry.Point.Wrap(pt);
                });
            }
        }

        /// <summary> The type of the design point. </summary>
        public FacePointType Type
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                Subject.Type.ToExternal());
            }
        }
        #endregion

        #region IHasExportIdentifierImplementation
        /// <summary> Identifier string that is retained across export operations.</summary>
        public string ExportIdentifier
        {
            get
            {
                // Unlike the other getters, this is not wrapped in RemoteObject.
                return ExportIdentifierHelper.GetIdentifier(Subject);
            }
        }
        #endregion
    }
}
