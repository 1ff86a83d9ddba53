namespace OblaLio.Api.V23
{

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using OblaLio.Collections;

    /// <summary>
    /// Represents a bolt that connects multiple parts.
    /// </summary>
    ///
    public class Bolt : DocObject, IBolt
    {
        /// <summary>
        /// Registers this creator for the internal bolt type so that DocObject.Wrap can build a
        /// Bolt wrapper from an internal bolt.
        /// </summary>
        [Extension(typeof(OblaLio.IBolt))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // The cast assumes the creator is only invoked for subjects of the registered bolt
                // type; any other subject throws InvalidCastException.
                return new Bolt((OblaLio.IBolt)subject);
            }
        }

        internal Bolt(OblaLio.IBolt subject) : base(subject)
        {
        }

        private OblaLio.IBolt Subject
        {
            // Unwraps through the argument name "this", so a failure reports the wrapper itself
            // rather than a caller argument.
            get { return Unwrap("this", this); }
        }

        internal static OblaLio.Api.V23.Bolt Wrap(OblaLio.IBolt subject)
        {
            // DocObject.Wrap returns the registered wrapper, and the cast relies on the Creator
            // above producing a Bolt for this subject type.
            return (OblaLio.Api.V23.Bolt)DocObject.Wrap((OblaLio.IEvaluation)subject);
        }
        internal static ICollection<OblaLio.Api.V23.Bolt> Wrap(ICollection<OblaLio.IBolt> subjects)
        {
            // Converts element by element into an array, so the result is a snapshot and later
            // changes to the source collection are not reflected.
            return CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.IBolt, Bolt>(Wrap));
        }
        internal static IList<OblaLio.Api.V23.Bolt> Wrap(IList<OblaLio.IBolt> subjects)
        {
            // Reuses the collection overload; the returned array also satisfies IList, so list
            // order is kept.
            return CollectionHelper.ToArray((ICollection<OblaLio.IBolt>)subjects, new System.Converter<OblaLio.IBolt, Bolt>(Wrap));
        }

        internal static OblaLio.IBolt Unwrap(string argName, OblaLio.Api.V23.Bolt wrapper)
        {
            return (OblaLio.IBolt)DocObject.Unwrap(argName, (OblaLio.Api.V23.DocObject)wrapper);
        }
        internal static ICollection<OblaLio.IBolt> Unwrap(string argName, ICollection<Bolt> wrappers)
        {
            // Each element is unwrapped under the same argument name, so an error on any element
            // names the whole collection argument.
            return CollectionHelper.ToArray<OblaLio.Api.V23.Bolt, OblaLio.IBolt>(wrappers, (Bolt wrapper) => Unwrap(argName, wrapper));
        }
        internal static IList<OblaLio.IBolt> Unwrap(string argName, IList<Bolt> wrappers)
        {
            return CollectionHelper.ToArray<OblaLio.Api.V23.Bolt, OblaLio.IBolt>((ICollection<Bolt>)wrappers, (Bolt wrapper) => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Gets a <see cref="Moniker{T}"/> for this instance.
        /// </summary>
        /// 
        public Moniker<Bolt> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<Bolt>.GetMoniker(Subject); }
        }
        /// <summary>
        /// The interface version is computed from the same subject, so both monikers refer to the
        /// same bolt.
        /// </summary>
        Moniker<IBolt> IBolt.Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IBolt>.GetMoniker(Subject); }
        }
        /// <summary>
        /// This wrapper is always its own master, and Original is always null.
        /// </summary>
        Bolt IBolt.Master
        {
            get { return this; }
        }
        IBolt IBolt.Original
        {
            get { return null; }
        }
        /// <summary>
        /// Returns the occurrence of this bolt at the end of the instance path.
        /// </summary>
        public IBolt GetOccurrence(IList<Instance> instancePath)
        {
            // The cast assumes the base occurrence of a bolt is itself an IBolt.
            return (IBolt)base.GetOccurrence(instancePath);
        }
        public IBolt GetOccurrence(Instance instance)
        {
            return (IBolt)base.GetOccurrence(instance);
        }
        public IBolt GetOccurrence(IDocObject companionOcc)
        {
            return (IBolt)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Lazily created on first use; the check is not locked, so concurrent first calls may each
        /// create an instance, and the last one assigned is kept.
        /// </summary>
        private static BoltStatic factory;
        private static BoltStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<BoltStatic>()); }
        }
        /// <param name="designFaces">[not null] The faces where the bolt will be placed.</param>
        /// <param name="boltProperties">The properties determining the shape of the bolt.</param>
        /// <param name="head">The point that defines the top of the bolt</param>
        /// <param name="tail">The point that defines the bottom of the bolt</param>
        /// <param name="headEdgeLoop">The edge loop on the top face where the bolt head is placed</param>
        /// <param name="tailEdgeLoop">The edge loop on the bottom face where the bolt tail is placed</param>
        /// <param name="isBlind">If true, the bolt will be placed blind between the top and the face above it</param>
        /// <param name="name">The requested name of the bolt</param>
        /// <param name="boltSourceName">The requested name of the bolt source</param>
        public static Bolt Create(
            ICollection<IDesignFace> designFaces,
            BoltProperties boltProperties,
            OblaLio.Api.V23.Geometry.Point head,
            OblaLio.Api.V23.Geometry.Point tail,
            ICollection<IDesignEdge> headEdgeLoop,
            ICollection<IDesignEdge> tailEdgeLoop,
            bool isBlind,
            string name,
            string boltSourceName)
        {
            // All validation and the write transaction happen in BoltStatic; only designFaces is
            // checked for null before the remote call.
            return Static.Create(designFaces, boltProperties, head, tail, headEdgeLoop, tailEdgeLoop, isBlind, name, boltSourceName);
        }

        /// <summary>
        /// Gets the design body defining the shape of the bolt. This design will not be seen in the design tree.
        /// </summary>
        /// 
        public IDocObject BoltSource
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => DocObject.Wrap(Subject.BoltSource));
            }
        }
        /// <summary>
        /// Gets the design faces where the bolt is located. This property is ignored if the bolt is not associated.
        /// </summary>
        /// 
        public ICollection<OblaLio.Api.V23.IDesignFace> Locations
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () =>  DesignFaceGeneral.Wrap(Subject.Locations.OfType<OblaLio.INominalFace>().ToArray()));
            }
        }
        /// <summary>
        /// Gets the properties of the bolt.
        /// </summary>
        /// 
        public BoltProperties BoltProperties
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () =>
                    {
                        // Returns null when the bolt has no source body or the source has no
                        // property child, so callers must handle a null BoltProperties.
                        BoltPropertyPack propertyPack = GetBoltPropertyPack(Subject);
                        if(propertyPack == null)
                        {
                            return null;
                        }

                        return new BoltProperties(propertyPack);
                    });
            }
        }

        internal static BoltPropertyPack GetBoltPropertyPack(OblaLio.IBolt subject)
        {
            // A bolt without a source body has no properties; null is returned instead of
            // throwing.
            OblaLio.IPart boltSource = subject.BoltSource;
            if(boltSource == null)
            {
                return null;
            }

            // Only the first property child is used; any further ones are ignored.
            OblaLio.IBoltProperties boltProperties = boltSource.GetChildren<OblaLio.IBoltProperties>().FirstOrDefault();
            return boltProperties?.GetProperties();
        }
        /// <summary>
        /// Gets the parent of this bolt.
        /// </summary>
        /// 
        public Part Parent
        {
            // The cast assumes the base parent of a bolt is always a Part.
            get { return (Part)base.Parent; }
        }
        IPart IBolt.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// The visibility master is this bolt itself.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return this; }
        }
        /// <param name="context">[not null]</param>
        /// 
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(
                RemoteObject.Access.Read,
                RemoteObject.UseThread.Any,
                () => VisibilityHelper.GetVisible(Subject, context));
        }
        /// <param name="context">[not null]</param>
        /// 
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () => VisibilityHelper.SetVisible(Subject, context, visible));
        }
        /// <param name="context">[not null]</param>
        /// 
        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(
                RemoteObject.Access.Read,
                RemoteObject.UseThread.Any,
                () => VisibilityHelper.IsVisible(Subject, context));
        }

        /// <summary>
        /// Gets or sets the layer containing this object.
        /// </summary>
        /// <remarks>
        /// The arrangement of objects in layers on
        /// a part may be hidden in the user
        /// interface, but it still exists in the API.
        /// This arrangement affects the visibility,
        /// selectability, rendering of the object.
        /// It does not affect "Collect" operations
        /// on parts or instances.
        /// </remarks>
        /// 
        public Layer Layer
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => LayerHelper.GetLayer(Subject));
            }
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => LayerHelper.SetLayer(Subject, value));
            }
        }
        /// <summary>
        /// Specifies the default setting for visibility propagated to this object.
        /// </summary>
        /// <remarks>
        /// The propogation is not set, but calculated from the parent.
        /// The propagation can be overridden by user operations, such as 'Tack'.
        ///
        /// The default setting is only used locally for objects created with MoveOn, and is
        /// otherwise ignored. The visibility of objects that are added to a layer is always
        /// determined by the layer's visibility setting.
        /// </remarks>
        /// 
        public bool? DefaultVisibility
        {
            // Always null: no default visibility is stored for a bolt.
            get { return default(bool?); }
        }

        /// <param name="context">[not null]</param>
        /// 
        public Color? GetColor(IAppearanceContext context)
        {
            return RemoteObject.Result(
                RemoteObject.Access.Read,
                RemoteObject.UseThread.Any,
                () => ColorHelper.GetColor(Subject, context));
        }
        public void SetColor(
            IAppearanceContext context,
            Color? color)
        {
            RemoteObject.Execute(
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () => ColorHelper.SetColor(Subject, context, color));
        }

        /// <summary>
        /// Gets or sets the name of this object.
        /// </summary>
        /// 
        public string Name
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => NameHelper.GetName(Subject));
            }
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => NameHelper.SetName(Subject, value));
            }
        }
    }
    /// <summary>
    /// Contains the available properties for creating a bolt.
    /// </summary>
    ///
    [Serializable]
    public class BoltProperties
    {
        internal BoltProperties(BoltPropertyPack propertyPack)
        {
            // Unknown internal head shapes become Undefined through ToExternal.
            HeadShape = propertyPack.HeadShape.ToExternal();
            Diameter = propertyPack.Diameter;
            HeadDiameter = propertyPack.HeadDiameter;
            HeadHeight = propertyPack.HeadHeight;
            Grade = propertyPack.Grade;
            Size = propertyPack.Size;
        }

        /// <summary>
        /// Constructor taking properties.
        /// </summary>
        /// <param name="headShape">The shape of the bolt head</param>
        /// <param name="diameter">The diameter of the bolt body</param>
        /// <param name="headDiameter">The diameter of the bolt head</param>
        /// <param name="headHeight">The height of the bolt head</param>
        /// <param name="grade">The grade of the bolt</param>
        /// <param name="size">The size of the bolt</param>
        public BoltProperties(BoltHeadShape headShape, double diameter, double headDiameter, double headHeight, string grade, string size)
        {
            HeadShape = headShape;
            Diameter = diameter;
            HeadDiameter = headDiameter;
            HeadHeight = headHeight;
            Grade = grade;
            Size = size;
        }

        /// <summary>
        /// The shape of the bolt head
        /// </summary>
        public BoltHeadShape HeadShape { get; }
        /// <summary>
        /// The diameter of the bolt shaft
        /// </summary>
        public double Diameter { get; }
        /// <summary>
        /// The diameter of the bolt head
        /// </summary>
        public double HeadDiameter { get; }
        /// <summary>
        /// The height of the bolt head
        /// </summary>
        public double HeadHeight { get; }
        /// <summary>
        /// The grade of the bolt
        /// </summary>
        public string Grade { get; }
        /// <summary>
        /// The size of the bolt
        /// </summary>
        public string Size { get; }
    }

}
