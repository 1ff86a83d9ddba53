namespace OblaLio.Api.V23
{
    using OblaLio.Api.V23.Analysis;
    using OblaLio.Api.V23.Display;
    using OblaLio.Api.V23.Modeler;
    using OblaLio.Api.V23.Unsupported;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Remoting;

    /// <summary>
    /// Base class from which most Public API objects derive.
    /// </summary>
    public abstract class Base : RemoteObject, IEquatable<Base>
    {
        /// <summary>
        /// Shared by all derived types. It maps each internal subject to its public wrapper through
        /// the creators registered below.
        /// </summary>
        static readonly WrapperFactory<object, Base> factory;
        readonly object subject;

        /// <summary>
        /// One AddCreator call per wrapped type is what pushes the static constructor over the
        /// complexity limit.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "There are a lot of them.")]
        static Base()
        {
            factory = new WrapperFactory<object, Base>();
            // Outside the main domain the factory stays empty, so CreateWrapper there has no
            // creator to use.
            if (!Api.IsMainDomain)
            {
                return;
            }

            // Each supported internal type needs a creator here; a type not listed cannot be
            // wrapped. These are the wrapped types this version holds.
            factory.AddCreator(new InnerDocument.Creator());
            factory.AddCreator(new InnerCommand.Creator());

            // Scripting
            factory.AddCreator(new InnerUndoAction.Creator());
            factory.AddCreator(new Unsupported.InnerScriptEnvironment.Creator());

            // Model
            factory.AddCreator(new DocumentMaterial.Creator());
            factory.AddCreator(new MassProperties.Creator());

            // Modeler
            factory.AddCreator(new Modeler.Topology.Creator());
            factory.AddCreator(new Body.Creator());
            factory.AddCreator(new Face.Creator());
            factory.AddCreator(new Edge.Creator());
            factory.AddCreator(new Loop.Creator());
            factory.AddCreator(new Fin.Creator());
            factory.AddCreator(new Shell.Creator());

            // Geometry
            factory.AddCreator(new Geometry.Surface.Creator());
            factory.AddCreator(new Geometry.Plane.Creator());
            factory.AddCreator(new Geometry.Cylinder.Creator());
            factory.AddCreator(new Geometry.Cone.Creator());
            factory.AddCreator(new Geometry.Sphere.Creator());
            factory.AddCreator(new Geometry.Torus.Creator());
            factory.AddCreator(new Geometry.NurbsSurface.Creator());
            factory.AddCreator(new Geometry.Curve.Creator());
            factory.AddCreator(new Geometry.Line.Creator());
            factory.AddCreator(new Geometry.NurbsCurve.Creator());
            factory.AddCreator(new Geometry.Circle.Creator());
            factory.AddCreator(new Geometry.PointCurve.Creator());
            factory.AddCreator(new Geometry.Helix.Creator());
            factory.AddCreator(new Geometry.TrimmedCurve.Creator());

            // Display
            factory.AddCreator(new Graphic.Creator());
            factory.AddCreator(new Primitive.Creator());
            factory.AddCreator(new CurvePrimitive.Creator());
            factory.AddCreator(new PointPrimitive.Creator());
            factory.AddCreator(new TextPrimitive.Creator());
        }

        /// <summary>
        /// Goes through the shared factory, so a subject can only be wrapped if a matching creator
        /// was registered.
        /// </summary>
        internal static Base CreateWrapper(object subject)
        {
            return factory.CreateWrapper(subject);
        }

        /// <summary>
        /// Reports failure through the return value instead of throwing, for subjects that may have
        /// no registered creator.
        /// </summary>
        internal static bool TryCreateWrapper(object subject, out Base wrapper)
        {
            return factory.TryCreateWrapper(subject, out wrapper);
        }

        /// <summary>
        /// Constructs an instance of a Public API object using the supplied subject.
        /// </summary>
        /// <param name="subject">The Model object.</param>
        public Base(object subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Gets the underlying model object. Allows you to drop to the underlying
        /// implementation. You will not normally use this in your add-ins.
        /// </summary>
        /// <remarks>This is for internal use only.</remarks>
        public object RawSubject
        {
            get { return this.subject; }
        }

        /// <summary>
        /// Tests whether two API objects represent the same object.
        /// </summary>
        /// <param name="a">First object to compare.</param>
        /// <param name="b">Second object to compare.</param>
        /// <returns>True when the objects have the same identity, false otherwise.</returns>
        public static bool operator ==(Base a, Base b)
        {
            // Covers two nulls and the same instance without calling Equals.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            if (object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null))
            {
                return false;
            }

            // Identity is the subject's Equals, so two different wrappers of one internal object
            // are equal.
            return a.Equals(b);
        }

        /// <summary>
        /// Tests whether two API objects represent different objects.
        /// </summary>
        /// <param name="a">First object to compare.</param>
        /// <param name="b">Second object to compare.</param>
        /// <returns>False when the objects have the same identity, true otherwise.</returns>
        public static bool operator !=(Base a, Base b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Tests whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">Other object to compare.</param>
        /// <returns>True when the objects have the same identity, false otherwise.</returns>
        public bool Equals(Base other)
        {
            // Calls operator ==, which calls back here only when both sides are non-null, so this
            // does not recurse.
            if (other == null)
            {
                return false;
            }

            // if other refers to a transparent proxy (rare case where user implements Base)
            // then we cannot safely do any comparisons
            if (RemotingServices.IsTransparentProxy(other))
            {
                return false;
            }

            // Compares subjects instead of wrappers, which matches the hash code taken from the
            // subject.
            return subject.Equals(other.subject);
        }

        /// <summary>
        /// Tests whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">Other object to compare.</param>
        /// <returns>True when the objects have the same identity, false otherwise.</returns>
        public override bool Equals(object other)
        {
            return this.Equals(other as Base);
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>An integer hash code.</returns>
        public override int GetHashCode()
        {
            // Throws if the subject is null.
            return this.subject.GetHashCode();
        }
    }
}
