/*
 * Wraps a nominal body occurrence as the public design body object. Reads run through
 * RemoteObject.Result with read access, and changes run through RemoteObject.Execute with write
 * access. Name and style are forwarded to the master body, while faces, edges, visibility,
 * suppression, transform and scale act on this occurrence. Shape queries go to a TrimmedSpace
 * created once per wrapper. The nested Creator lets the wrapper factory build this class for any
 * INominalBodyOcc subject.
 */
using System;
using System.Collections.Generic;
using OblaLio.AddInLibrary;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;
using Frame = OblaLio.Api.V19.Geometry.Frame;
using IShape = OblaLio.Api.V19.Geometry.IShape;
using Matrix = OblaLio.Api.V19.Geometry.Matrix;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.Api.V19
{
    internal partial class DesignBodyGeneral : DocObjectGeneral, IDesignBody, IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IScalable, IHasTrimmedSpace, IHasTrimmedGeometry, IHasShape, IHasMassProperties, IHasSuppressState
    {
        /// <summary>
        /// Wrappers are normally built through Creator below instead of this constructor being
        /// called directly.
        /// </summary>
        internal DesignBodyGeneral(INominalBodyOcc subject) : base(subject)
        {
        }
        #region Conversion
        internal new INominalBodyOcc RawSubject => (INominalBodyOcc)base.RawSubject;
        /// <summary>
        /// Resolved through the same Unwrap used for incoming arguments, with "this" as the
        /// argument name, and fetched again on every access.
        /// </summary>
        private INominalBodyOcc Subject => (INominalBodyOcc)Unwrap("this", this);
        /// <summary>
        /// The cast throws if the base factory produces a wrapper that is not a design body.
        /// </summary>
        internal static IDesignBody Wrap(INominalBody subject)
        {
            return (IDesignBody)DocObjectGeneral.Wrap(subject);
        }
        /// <summary>
        /// The collection and list overloads both copy element by element into a new array, using
        /// the single-item Wrap for each element.
        /// </summary>
        internal static ICollection<IDesignBody> Wrap(ICollection<INominalBody> subjects)
        {
            return CollectionHelper.ToArray<INominalBody, IDesignBody>(subjects, Wrap);
        }
        internal static IList<IDesignBody> Wrap(IList<INominalBody> subjects)
        {
            return CollectionHelper.ToArray<INominalBody, IDesignBody>(subjects, Wrap);
        }
        internal static INominalBody Unwrap(string argName, IDesignBody wrapper)
        {
            return (INominalBody)DocObjectGeneral.Unwrap(argName, wrapper);
        }
        internal static ICollection<INominalBody> Unwrap(string argName, ICollection<IDesignBody> wrappers)
        {
            // The same argName is passed for every element, so a failure names the whole argument
            // and not the position within it.
            return CollectionHelper.ToArray<IDesignBody, INominalBody>(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        internal static IList<INominalBody> Unwrap(string argName, IList<IDesignBody> wrappers)
        {
            return CollectionHelper.ToArray<IDesignBody, INominalBody>(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        #endregion
        #region IPersist
        public Moniker<IDesignBody> Moniker
        {
            get
            {
                return Moniker<IDesignBody>.GetMoniker(Subject);
            }
        }
        #endregion
        #region IHasOriginal
        /// <summary>
        /// These members only re-type the base results; the casts throw if the base returns some
        /// other kind of object.
        /// </summary>
        public new IDesignBody Original => (IDesignBody)base.Original;
        public new DesignBody Master => (DesignBody)base.Master;
        IHasLayer IHasVisibility.Master => Master;
        public new IDesignBody GetOccurrence(IList<Instance> instancePath)
        {
            return (IDesignBody)base.GetOccurrence(instancePath);
        }
        public new IDesignBody GetOccurrence(Instance instance)
        {
            return (IDesignBody)base.GetOccurrence(instance);
        }
        public new IDesignBody GetOccurrence(IDocObject companionOcc)
        {
            return (IDesignBody)base.GetOccurrence(companionOcc);
        }
        #endregion
        #region IDocObject
        /// <summary>
        /// Face and edge requests are answered from Faces and Edges, then narrowed to the exact
        /// requested type; any other type falls through to the base lookup.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<IDesignFace>(childType))
                return DocObjectHelper.Filter<IDesignFace>(Faces, childType);
            if (TypeHelper.IsType<IDesignEdge>(childType))
                return DocObjectHelper.Filter<IDesignEdge>(Edges, childType);
            return base.GetChildren(childType);
        }
        #endregion
        #region IDesignPart
        public new IPart Parent => (IPart)base.Parent;
        public ICollection<IDesignFace> Faces
        {
            // A new wrapped collection is built on each read, so repeated calls do not share one
            // instance.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFaceGeneral.Wrap(((INominalBody)Subject).Faces)); }
        }
        public ICollection<IDesignEdge> Edges
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignEdgeGeneral.Wrap(((INominalBody)Subject).Edges)); }
        }
        #endregion
        #region IDesignBody

        /// <summary>
        /// Name and Style belong to the master, so setting Style here changes the master body and
        /// not just this occurrence.
        /// </summary>
        public string Name => Master.Name;
        public BodyStyle Style
        {
            get
            {
                return Master.Style;
            }
            set
            {
                Master.Style = value;
            }
        }
        public void Transform(Matrix trans)
        {
            // The matrix is unwrapped inside the write-access call, so an invalid matrix is
            // reported only after write access has started.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => ((OblaLio.Geometry.ITransformable)Subject).Transform(Matrix.Unwrap("trans", trans)));
        }
        public void Scale(Frame frame, double scaleX, double scaleY, double scaleZ)
        {
            // All three factors must be positive lengths and are checked before any write access
            // starts; zero or negative factors never reach the model.
            Argument.LengthIsPositive("scaleX", scaleX);
            Argument.LengthIsPositive("scaleY", scaleY);
            Argument.LengthIsPositive("scaleZ", scaleZ);
            // The factors form one vector for a non-uniform scale about the frame; for example,
            // (2, 1, 1) doubles the body along the frame's first axis only.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => ((OblaLio.Geometry.IScalable)Subject).Scale(new NonUniformScale(Frame.Unwrap("frame", frame), new Vector(scaleX, scaleY, scaleZ))));
        }
        #endregion
        #region IHasTrimmedSpace
        /// <summary>
        /// Created on first access and reused afterwards, so each wrapper hands out a single
        /// TrimmedSpace that reads this wrapper's subject and master on every call.
        /// </summary>
        private TrimmedSpace shape;
        public ITrimmedSpace Shape => shape ?? (shape = new TrimmedSpace(this));
        ITrimmedGeometry IHasTrimmedGeometry.Shape => Shape;
        #endregion
        #region IHasVisibility
        /// <summary>
        /// The nullable result is passed through from the helper unchanged; SetVisibility likewise
        /// forwards a null value as given.
        /// </summary>
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.GetVisible(Subject, context));
        }
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => VisibilityHelper.SetVisible(Subject, context, visible));
        }
        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.IsVisible(Subject, context));
        }
        #endregion
        #region IHasMassProperties
        IShape IHasShape.Shape => Shape;
        public MassProperties MassProperties
        {
            get
            {
                // When TryCreate returns null, the property returns null instead of throwing;
                // otherwise only the volume-or-area part of the result is wrapped.
                var data = NominalMassProperties.TryCreate(Subject, true, null);
                return data != null ? MassProperties.Wrap(data.Value.VolumeOrAreaProperties) : null;
            }
        }
        #endregion
        #region IHasSuppressState
        public bool CanSuppress
        {
            // Both the query and the getter below run under read access, and the setter runs under
            // write access.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.CanSuppress(Subject)); }
        }
        public bool IsSuppressed
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.GetIsSuppressed(Subject));
            }
            set
            {
                // This setter runs under write access, like the other setters in this class.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => SuppressHelper.SetIsSuppressed(Subject, value));
            }
        }
        #endregion
        /// <summary>
        /// The attribute registers this creator for INominalBodyOcc subjects; CreateWrapper casts
        /// the subject and throws if it is any other evaluation type.
        /// </summary>
        [Extension(typeof(INominalBodyOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignBodyGeneral((INominalBodyOcc)subject);
            }
        }
    }
}
