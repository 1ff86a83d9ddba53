/*
 * Wraps an internal OblaLio.IFacePoint as a public V23 document object that exposes the point's
 * position, its kind, its moniker and its export identifier. Static Wrap and Unwrap overloads
 * convert single objects and collections in both directions through DocObject, and the nested
 * Creator builds the wrapper when DocObject.Wrap needs one. Every member reaches the internal
 * object through the Subject property, which unwraps this on each access. Position and Type read
 * the subject inside RemoteObject.Result with read access on any thread and convert the result
 * into V23 types.
 */
using OblaLio;
using OblaLio.Api;
using OblaLio.Api.V23;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace OblaLio.Api.V23
{
    public class FacePoint : DocObject, IFacePoint, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasExportIdentifier
    {
        /// <summary>
        /// Forwards argName unchanged to DocObject.Unwrap and casts the result to the internal face
        /// point interface, so an unwrapped object of another type throws InvalidCastException.
        /// </summary>
        internal static OblaLio.IFacePoint Unwrap(string argName, FacePoint wrapper)
        {
            return (OblaLio.IFacePoint)DocObject.Unwrap(argName, (DocObject)wrapper);
        }

        internal static ICollection<OblaLio.IFacePoint> Unwrap(string argName, ICollection<FacePoint> wrappers)
        {
            // Each element goes through the single-object Unwrap, and the lambda captures argName
            // so every element is unwrapped under the same argument name.
            return CollectionHelper.ToArray<FacePoint, OblaLio.IFacePoint>(wrappers, (FacePoint wrapper) => FacePoint.Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Same conversion as the ICollection overload, picked by overload resolution when the
        /// caller holds an IList and needs an IList back.
        /// </summary>
        internal static IList<OblaLio.IFacePoint> Unwrap(string argName, IList<FacePoint> wrappers)
        {
            return CollectionHelper.ToArray<FacePoint, OblaLio.IFacePoint>(wrappers, (FacePoint wrapper) => FacePoint.Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Inverse of Unwrap: takes the internal face point to its V23 wrapper by casting what
        /// DocObject.Wrap returns.
        /// </summary>
        internal static FacePoint Wrap(OblaLio.IFacePoint subject)
        {
            return (FacePoint)DocObject.Wrap(subject);
        }

        internal static ICollection<FacePoint> Wrap(ICollection<OblaLio.IFacePoint> subjects)
        {
            // A method-group Converter is enough here because, unlike Unwrap, no extra argument
            // such as argName has to be captured.
            return CollectionHelper.ToArray<OblaLio.IFacePoint, FacePoint>(subjects, new Converter<OblaLio.IFacePoint, FacePoint>(FacePoint.Wrap));
        }

        internal static IList<FacePoint> Wrap(IList<OblaLio.IFacePoint> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.IFacePoint, FacePoint>(subjects, new Converter<OblaLio.IFacePoint, FacePoint>(FacePoint.Wrap));
        }

        /// <summary>
        /// The subject is handed to DocObject, and the nested Creator calls this constructor.
        /// </summary>
        internal FacePoint(OblaLio.IFacePoint subject) : base(subject)
        {
        }

        /// <summary>
        /// Not cached in a field: each read unwraps this again through DocObject.
        /// </summary>
        private OblaLio.IFacePoint Subject
        {
            get { return Unwrap("this", this); }
        }

        public Moniker<FacePoint> Moniker
        {
            get { return Moniker<FacePoint>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// Computes the moniker the same way as the public property but typed on IFacePoint for
        /// interface callers.
        /// </summary>
        Moniker<IFacePoint> IFacePoint.Moniker
        {
            get { return Moniker<IFacePoint>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// Through the interface, a FacePoint reports itself as its master and, at Original below,
        /// null as its original.
        /// </summary>
        FacePoint IFacePoint.Master
        {
            get
            {
                return (FacePoint)this;
            }
        }

        IFacePoint IFacePoint.Original
        {
            get
            {
                return (IFacePoint)null;
            }
        }

        /// <summary>
        /// All three overloads defer to DocObject and cast, relying on the base returning an
        /// IFacePoint for this object.
        /// </summary>
        public IFacePoint GetOccurrence(IList<Instance> instancePath)
        {
            return (IFacePoint)base.GetOccurrence(instancePath);
        }

        public IFacePoint GetOccurrence(Instance instance)
        {
            return (IFacePoint)base.GetOccurrence(instance);
        }

        public IFacePoint GetOccurrence(IDocObject companionOcc)
        {
            return (IFacePoint)base.GetOccurrence(companionOcc);
        }

        public IDesignFace Parent
        {
            // Throws InvalidCastException if the base Parent is not an IDesignFace.
            get { return (IDesignFace)base.Parent; }
        }

        IDesignFace IFacePoint.Parent
        {
            get { return this.Parent; }
        }

        public OblaLio.Api.V23.Geometry.Point Position
        {
            // Reads Subject.Point under Read access on any thread and wraps it as the V23 Point
            // type.
            get { return RemoteObject.Result<OblaLio.Api.V23.Geometry.Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return OblaLio.Api.V23.Geometry.Point.Wrap(this.Subject.Point); }); }
        }

        public FacePointType Type
        {
            // ToExternal throws for any kind beyond its three mapped members, so reading Type can
            // throw as well.
            get { return RemoteObject.Result<FacePointType>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return FacePointTypeHelper.ToExternal(this.Subject.Type); }); }
        }

        public string ExportIdentifier
        {
            // Unlike Position and Type, this getter does not go through RemoteObject.Result but
            // passes the subject straight to ExportIdentifierHelper.
            get { return ExportIdentifierHelper.GetIdentifier(this.Subject); }
        }

        /// <summary>
        /// The attribute ties this creator to OblaLio.IFacePoint, and DocObject.Wrap relies on
        /// that link when it casts its result to FacePoint.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.IFacePoint))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // An evaluation that is not an OblaLio.IFacePoint throws InvalidCastException at
                // this cast.
                return (IDocObject)new FacePoint((OblaLio.IFacePoint)subject);
            }
        }
    }
}
