#pragma warning disable 1591
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Xml.Schema;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V20.Scripting;
using Geometry = OblaLio.Api.V19.Geometry;
using Modeler = OblaLio.Api.V19.Modeler;
using Collections = OblaLio.Collections;
using IGeometry = OblaLio.Geometry.IGeometry;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Represents a condition between two instances of geometric objects, which limits their relative movement.
    /// </summary>
    public class MatingCondition : DocObject, IMatingCondition
    {
        /// <summary>
        /// Gets the moniker of the object.
        /// </summary>
        public new Moniker<MatingCondition> Moniker
        {
            get
            {
                return Moniker<MatingCondition>.GetMoniker(Subject);
            }
        }
        Moniker<IMatingCondition> IMatingCondition.Moniker
        {
            get { return Moniker<IMatingCondition>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A MatingCondition wrapper is the master itself, so Master returns this.
        /// </summary>
        MatingCondition IMatingCondition.Master
        {
            get { return this; }
        }

        /// <summary>
        /// A master has no original. Only occurrence wrappers report one.
        /// </summary>
        IMatingCondition IMatingCondition.Original
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the instance of this object whose parent has the specified instance path.
        /// </summary>
        /// <param name="instancePath">The instance path of the parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IMatingCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (IMatingCondition)base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Returns the instance of this object whose parent has the specified instance path.
        /// </summary>
        /// <param name="instance">The solo instance path of its parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IMatingCondition GetOccurrence(Instance instance)
        {
            return (IMatingCondition)base.GetOccurrence(instance);
        }

        /// <summary>
        /// Returns the instance of this object that shares the specified parent instance.
        /// </summary>
        /// <param name="companionOcc">An occurrence whose parent possibly has the same instances as this object's parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IMatingCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IMatingCondition)base.GetOccurrence(companionOcc);
        }
        /// <summary>
        /// Gets the part that contains the object.
        /// </summary>
        public new Part Parent
        {
            // The cast assumes a mating condition's parent is always a part.
            get { return (Part)base.Parent; }
        }
        IPart IMatingCondition.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// Gets or sets whether the condition is currently active.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // Every read goes through the remote dispatcher instead of touching the subject
                // directly.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<bool>)(() =>
                {
                    return Subject.IsEnabled;
                }));
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
                {
                    Subject.IsEnabled = value;
                }));
            }
        }

        /// <summary>
        /// Gets whether the mating condition is satisfied by what the components are frozen to.
        /// </summary>
        public bool IsSatisfied
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<bool>)(() =>
                {
                    return Subject.IsSatisfied;
                }));
            }
        }

        /// <summary>
        /// One creator per condition kind, shared by every dispatch in Creator.CreateWrapper so a
        /// new creator is not built per call.
        /// </summary>
        private static readonly AnchorCondition.Creator anchorCreator = new AnchorCondition.Creator();
        private static readonly RigidCondition.Creator rigidCreator = new RigidCondition.Creator();
        private static readonly FrameCondition.Creator frameCreator = new FrameCondition.Creator();
        private static readonly AlignCondition.Creator alignCreator = new AlignCondition.Creator();
        private static readonly TangentCondition.Creator tangentCreator = new TangentCondition.Creator();
        private static readonly GearCondition.Creator gearCreator = new GearCondition.Creator();
        private static readonly OrientCondition.Creator orientCreator = new OrientCondition.Creator();

        [Extension(typeof(OblaLio.IMatingCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// Picks the wrapper class from the condition's type, so Wrap returns the most specific
            /// class available. Any type not listed gets a plain MatingCondition.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                OblaLio.IMatingCondition obj = (OblaLio.IMatingCondition)subject;
                // The stored type is cast to MatingConditionType. An unknown value falls to the
                // default branch instead of throwing.
                switch ((MatingConditionType)obj.Type)
                {
                    default:
                        return new MatingCondition(obj);
                    case MatingConditionType.Anchor:
                        return anchorCreator.CreateWrapper(obj);
                    case MatingConditionType.Frame:
                        return frameCreator.CreateWrapper(obj);
                    case MatingConditionType.Align:
                        return alignCreator.CreateWrapper(obj);
                    case MatingConditionType.Tangent:
                        return tangentCreator.CreateWrapper(obj);
                    case MatingConditionType.Gear:
                        return gearCreator.CreateWrapper(obj);
                    case MatingConditionType.Orient:
                        return orientCreator.CreateWrapper(obj);
                    case MatingConditionType.Rigid:
                        return rigidCreator.CreateWrapper(obj);
                }
            }
        }

        /// <summary>
        /// Internal so that wrappers are built only through the creators and Wrap.
        /// </summary>
        internal MatingCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Unwraps through the checked path, so using a wrapper whose subject is no longer valid
        /// fails here with the argument name "this".
        /// </summary>
        private new OblaLio.IMatingCondition Subject { get { return Unwrap("this", this); } }

        /// <summary>
        /// Goes through DocObject.Wrap, so the registered creators pick the concrete class. The
        /// cast assumes the result derives from MatingCondition.
        /// </summary>
        internal new static MatingCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (MatingCondition)DocObject.Wrap(subject);
        }

        internal new static ICollection<MatingCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            // The whole collection is copied into an array, one wrapper per element, in order.
            return Collections.CollectionHelper.ToArray(subjects, MatingCondition.Wrap);
        }

        internal new static IList<MatingCondition> Wrap(IList<OblaLio.IMatingCondition> subjects)
        {
            return Collections.CollectionHelper.ToArray<OblaLio.IMatingCondition, MatingCondition>(subjects, MatingCondition.Wrap);
        }

        internal new static OblaLio.IMatingCondition Unwrap(string argName, MatingCondition wrapper)
        {
            return (OblaLio.IMatingCondition)DocObject.Unwrap(argName, wrapper);
        }

        internal new static ICollection<OblaLio.IMatingCondition> Unwrap(string argName, ICollection<MatingCondition> wrappers)
        {
            // Each element is unwrapped with the same argument name, so an error points at the
            // collection argument.
            return Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal new static IList<OblaLio.IMatingCondition> Unwrap(string argName, IList<MatingCondition> wrappers)
        {
            return Collections.CollectionHelper.ToArray<MatingCondition, OblaLio.IMatingCondition>(wrappers, wrapper => Unwrap(argName, wrapper));
        }
    }

    /// <summary>
    /// Holds the creation logic for all condition kinds. The public Create methods on the condition
    /// classes forward here.
    /// </summary>
    internal class MatingConditionStatic : RemoteStatic
    {
        private static MatingConditionStatic instance;
        public static MatingConditionStatic Instance
        {
            // Created on first access and reused after that.
            get { return instance ?? (instance = SingleCall.Create<MatingConditionStatic>()); }
        }

        public IAlignCondition CreateAlignCondition(IPart parent, IHasShape geometricA, IHasShape geometricB)
        {
            return (IAlignCondition)CreateGeometricCondition(parent, MatingConditionType.Align, geometricA, geometricB);
        }

        public IGearCondition CreateGearCondition(IPart parent, IHasShape geometricA, IHasShape geometricB)
        {
            return (IGearCondition)CreateGeometricCondition(parent, MatingConditionType.Gear, geometricA, geometricB);
        }

        public IOrientCondition CreateOrientCondition(IPart parent, IHasShape geometricA, IHasShape geometricB)
        {
            return (IOrientCondition)CreateGeometricCondition(parent, MatingConditionType.Orient, geometricA, geometricB);
        }

        public ITangentCondition CreateTangentCondition(IPart parent, IHasShape geometricA, IHasShape geometricB)
        {
            return (ITangentCondition)CreateGeometricCondition(parent, MatingConditionType.Tangent, geometricA, geometricB);
        }

        /// <summary>
        /// Shared by align, gear, orient and tangent creation, which differ only in the type
        /// passed. The arguments are checked here, before any remote work starts, so a null or
        /// repeated argument fails without touching the document.
        /// </summary>
        private static IGeometricCondition CreateGeometricCondition(IPart parent, MatingConditionType type, IHasShape geometricA, IHasShape geometricB)
        {
            Argument.ObjectIsNotNull("parent", parent);
            Argument.ObjectIsNotNull("geometricA", geometricA);
            Argument.ObjectIsNotNull("geometricB", geometricB);
            // Compares the wrapper references as given, before any context conversion. Two
            // different wrappers for the same underlying object get past this check.
            if (geometricA == geometricB)
                throw new ArgumentException("The two geometric objects must be different.");

            // All unwrapping, context conversion and creation happen inside the remote call, so
            // the converted objects and the master lookup are produced in that same call.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<IGeometricCondition>)(() =>
            {
                // The parent is unwrapped as given, possibly an occurrence, because both geometric
                // objects must be expressed in the caller's context before the master is taken.
                OblaLio.IPart oblaLioParent = PartGeneral.Unwrap("parent", parent);
                OblaLio.IGeometric oblaLioGeometricA = (OblaLio.IGeometric)DocObjectGeneral.Unwrap("geometricA", geometricA);
                //the oblaLioParent is the new context of the condition, if any of the geometric objects is not defined w.r.t. it, the oblaLioParent throws an exception
                oblaLioGeometricA = ContextHelper.ToContext(oblaLioGeometricA, oblaLioParent);
                // A null from the context conversion means geometricA is not under the parent. It
                // is reported against geometricA's own argument name.
                if (oblaLioGeometricA == null)
                    throw InvalidContextForGeometric("geometricA");
                OblaLio.IGeometric oblaLioGeometricB = (OblaLio.IGeometric)DocObjectGeneral.Unwrap("geometricB", geometricB);
                oblaLioGeometricB = ContextHelper.ToContext(oblaLioGeometricB, oblaLioParent);
                // Same rule as for geometricA. This check runs only after geometricA has passed.
                if (oblaLioGeometricB == null)
                    throw InvalidContextForGeometric("geometricB");

                // The check runs on the converted objects, so it tests whether each one is an
                // occurrence in the parent's context, not in the context the caller passed it in.
                if (!(oblaLioGeometricA is OblaLio.IOccurrence) && !(oblaLioGeometricB is OblaLio.IOccurrence))
                    throw new ArgumentException("At least one of the geometric objects must be an occurrence.");
                // The parent switches to its master only after both objects were converted against
                // the original parent. Doing this first would check them against the wrong
                // context.
                oblaLioParent = Occurrence.GetMaster<OblaLio.IPart>(oblaLioParent);
                // The condition is created on the master part, then mapped back through
                // GetOccurrence(parent), so the caller gets the instance that matches the part it
                // passed. The true flag is passed the same way by every creation path here.
                return GeometricCondition.Wrap(OblaLio.MatingCondition.Create(oblaLioParent, type, oblaLioGeometricA, oblaLioGeometricB, true)).GetOccurrence(parent);
            }));
        }

        /// <summary>
        /// Builds the exception rather than throwing it, so the callers can write "throw" at the
        /// point of failure.
        /// </summary>
        private static ArgumentException InvalidContextForGeometric(string argName)
        {
            return new ArgumentException("The geometric object is not a descendant of the part.", argName);
        }

        /// <summary>
        /// Same order as the geometric conditions: check arguments, convert both systems to the
        /// parent's context, require at least one occurrence, then create on the master part.
        /// </summary>
        public IFrameCondition CreateFrameCondition(IPart parent, ICoordinateSystem systemA, ICoordinateSystem systemB)
        {
            Argument.ObjectIsNotNull("parent", parent);
            Argument.ObjectIsNotNull("systemA", systemA);
            Argument.ObjectIsNotNull("systemB", systemB);
            // Reference comparison of the wrappers, as for the geometric objects.
            if (systemA == systemB)
                throw new ArgumentException("The two coordinate systems must be different.");

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<IFrameCondition>)(() =>
            {
                OblaLio.IPart oblaLioParent = PartGeneral.Unwrap("parent", parent);
                OblaLio.IGeometric oblaLioSystemA = (OblaLio.IGeometric)DocObjectGeneral.Unwrap("systemA", systemA);
                //the oblaLioParent is the new context of the condition, if any of the coordinate systems is not defined w.r.t. it, the oblaLioParent throws an exception
                oblaLioSystemA = ContextHelper.ToContext(oblaLioSystemA, oblaLioParent);
                // A null result means systemA cannot be expressed under the parent.
                if (oblaLioSystemA == null)
                    throw InvalidContextForSystem("systemA");
                OblaLio.IGeometric oblaLioSystemB = (OblaLio.IGeometric)DocObjectGeneral.Unwrap("systemB", systemB);
                oblaLioSystemB = ContextHelper.ToContext(oblaLioSystemB, oblaLioParent);
                if (oblaLioSystemB == null)
                    throw InvalidContextForSystem("systemB");

                // The occurrence test runs on the converted systems.
                if (!(oblaLioSystemA is OblaLio.IOccurrence) && !(oblaLioSystemB is OblaLio.IOccurrence))
                    throw new ArgumentException("At least one of the coordinate systems must be an occurrence.");
                // The master is taken only after both context checks have used the original
                // parent.
                oblaLioParent = Occurrence.GetMaster<OblaLio.IPart>(oblaLioParent);
                // The result is mapped back to the caller's parent instance.
                return FrameCondition.Wrap(OblaLio.MatingCondition.Create(oblaLioParent, MatingConditionType.Frame, oblaLioSystemA, oblaLioSystemB, true)).GetOccurrence(parent);
            }));
        }

        private static ArgumentException InvalidContextForSystem(string argName)
        {
            return new ArgumentException("The coordinate system is not a descendant of the part.", argName);
        }

        /// <summary>
        /// Rigid conditions take components rather than geometry. There is no context conversion:
        /// each component must already be a direct child of the parent as passed.
        /// </summary>
        public IRigidCondition CreateRigidCondition(IPart parent, IComponent componentA, IComponent componentB)
        {
            Argument.ObjectIsNotNull("parent", parent);
            Argument.ObjectIsNotNull("componentA", componentA);
            Argument.ObjectIsNotNull("componentB", componentB);
            // Rejects the same wrapper passed twice, before any remote work.
            if (componentA == componentB)
                throw new ArgumentException("The two components must be different.");

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<IRigidCondition>)(() =>
            {
                OblaLio.IPart oblaLioParent = PartGeneral.Unwrap("parent", parent);
                OblaLio.IComponent oblaLioCompA = ComponentGeneral.Unwrap("componentA", componentA);
                // Direct parent equality, so a component nested deeper or taken from another
                // instance of the part is rejected.
                if (oblaLioCompA.Parent != oblaLioParent)
                    throw InvalidContextForComponent("componentA");
                OblaLio.IComponent oblaLioCompB = ComponentGeneral.Unwrap("componentB", componentB);
                if (oblaLioCompB.Parent != oblaLioParent)
                    throw InvalidContextForComponent("componentB");

                // The parent and both components are replaced by their masters only after the
                // parent checks, because those checks compare objects in the caller's context.
                oblaLioParent = Occurrence.GetMaster<OblaLio.IPart>(oblaLioParent);
                oblaLioCompA = Occurrence.GetMaster<OblaLio.IComponent>(oblaLioCompA);
                oblaLioCompB = Occurrence.GetMaster<OblaLio.IComponent>(oblaLioCompB);
                // Created between masters, then returned as the occurrence under the caller's
                // parent.
                return RigidCondition.Wrap(OblaLio.MatingCondition.CreateRigid(oblaLioParent, oblaLioCompA, oblaLioCompB, true)).GetOccurrence(parent);
            }));
        }

        private static ArgumentException InvalidContextForComponent(string argName)
        {
            return new ArgumentException("The component is not a child of the part.", argName);
        }

        /// <summary>
        /// Anchor needs only one component. It follows the same child-of-parent rule as rigid.
        /// </summary>
        public IAnchorCondition CreateAnchorCondition(IPart parent, IComponent component)
        {
            Argument.ObjectIsNotNull("parent", parent);
            Argument.ObjectIsNotNull("component", component);

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<IAnchorCondition>)(() =>
            {
                OblaLio.IPart oblaLioParent = PartGeneral.Unwrap("parent", parent);
                OblaLio.IComponent oblaLioComponent = ComponentGeneral.Unwrap("component", component);
                // Must be a direct child of the parent as passed. Deeper descendants fail here.
                if (oblaLioComponent.Parent != oblaLioParent)
                    throw InvalidContextForComponent("component");

                // Masters are taken after the parent check, as in rigid creation.
                oblaLioParent = Occurrence.GetMaster<OblaLio.IPart>(oblaLioParent);
                oblaLioComponent = Occurrence.GetMaster<OblaLio.IComponent>(oblaLioComponent);
                // Mapped back so the result belongs to the caller's parent instance.
                return AnchorCondition.Wrap(OblaLio.MatingCondition.CreateAnchor(oblaLioParent, oblaLioComponent, true)).GetOccurrence(parent);
            }));
        }
    }

    /// <summary>
    /// Wraps a condition occurrence, not a master. Its Master and Original are resolved by the base
    /// class.
    /// </summary>
    internal class OrientConditionGeneral : GeometricConditionGeneral, IOrientCondition
    {
        internal OrientConditionGeneral(IMatingConditionOcc subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The cast assumes the subject is an occurrence, which the Creator below guarantees.
        /// </summary>
        private new IMatingConditionOcc Subject { get { return (IMatingConditionOcc)Unwrap("this", this); } }

        internal new static IOrientCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (IOrientCondition)GeometricConditionGeneral.Wrap(subject);
        }

        internal new static ICollection<IOrientCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            return Collections.CollectionHelper.ToArray(subjects, OrientConditionGeneral.Wrap);
        }

        internal new static IList<IOrientCondition> Wrap(IList<OblaLio.IMatingCondition> subjects)
        {
            return Collections.CollectionHelper.ToArray<OblaLio.IMatingCondition, IOrientCondition>(subjects, OrientConditionGeneral.Wrap);
        }

        internal new static OblaLio.IMatingCondition Unwrap(string argName, IOrientCondition wrapper)
        {
            return GeometricConditionGeneral.Unwrap(argName, wrapper);
        }

        internal new static ICollection<OblaLio.IMatingCondition> Unwrap(string argName, ICollection<IOrientCondition> wrappers)
        {
            return Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal new static IList<OblaLio.IMatingCondition> Unwrap(string argName, IList<IOrientCondition> wrappers)
        {
            return Collections.CollectionHelper.ToArray<IOrientCondition, OblaLio.IMatingCondition>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Gets the moniker of the object.
        /// </summary>
        public new Moniker<IOrientCondition> Moniker
        {
            get
            {
                return Moniker<IOrientCondition>.GetMoniker(Subject);
            }
        }

        /// <summary>
        /// Narrows the base Original to the orient interface. The cast relies on the original being
        /// an orient condition as well.
        /// </summary>
        public new IOrientCondition Original
        {
            get { return (IOrientCondition)base.Original; }
        }

        public new OrientCondition Master
        {
            get { return (OrientCondition)base.Master; }
        }

        /// <summary>
        /// Returns the instance of this object whose parent has the specified instance path.
        /// </summary>
        /// <param name="instancePath">The instance path of the parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IOrientCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (IOrientCondition)base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Returns the instance of this object whose parent has the specified instance path.
        /// </summary>
        /// <param name="instance">The solo instance path of its parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IOrientCondition GetOccurrence(Instance instance)
        {
            return (IOrientCondition)base.GetOccurrence(instance);
        }

        /// <summary>
        /// Returns the instance of this object that shares the specified parent instance.
        /// </summary>
        /// <param name="companionOcc">An occurrence whose parent possibly has the same instances as this object's parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IOrientCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IOrientCondition)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets or sets the offset for the condition.
        /// </summary>
        /// <remarks>
        /// <include file='remarks.xml' path='remarks/anglePlane/unitAndRotationAboutAxisV19/*'/>
        /// </remarks>
        public double Offset
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<double>)(() =>
                {
                    // The occurrence is cast to the condition interface to reach Offset, so
                    // reading and writing act on the same underlying offset.
                    return ((OblaLio.IMatingCondition)Subject).Offset;
                }));
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
                {
                    ((OblaLio.IMatingCondition)Subject).Offset = value;
                }));
            }
        }

        /// <summary>
        /// Registered for occurrence subjects, whereas OrientCondition.Creator handles masters.
        /// </summary>
        [Extension(typeof(IMatingConditionOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new OrientConditionGeneral((IMatingConditionOcc)subject);
            }
        }

    }

    /// <summary>
    /// Represents a condition between two instances of geometric objects, which limits their relative movement to allow only rotation about a common axis.
    /// </summary>
    public class OrientCondition : GeometricCondition, IOrientCondition
    {

        /// <summary>
        /// Gets the moniker of the object.
        /// </summary>
        public new Moniker<OrientCondition> Moniker
        {
            get
            {
                return Moniker<OrientCondition>.GetMoniker(Subject);
            }
        }
        Moniker<IOrientCondition> IOrientCondition.Moniker
        {
            get { return Moniker<IOrientCondition>.GetMoniker(Subject); }
        }

        /// <summary>
        /// Master wrapper: the master is itself and it has no original.
        /// </summary>
        OrientCondition IOrientCondition.Master
        {
            get { return this; }
        }

        IOrientCondition IOrientCondition.Original
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the instance of this object whose parent has the specified instance path.
        /// </summary>
        /// <param name="instancePath">The instance path of the parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IOrientCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (IOrientCondition)base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Returns the instance of this object whose parent has the specified instance path.
        /// </summary>
        /// <param name="instance">The solo instance path of its parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IOrientCondition GetOccurrence(Instance instance)
        {
            return (IOrientCondition)base.GetOccurrence(instance);
        }

        /// <summary>
        /// Returns the instance of this object that shares the specified parent instance.
        /// </summary>
        /// <param name="companionOcc">An occurrence whose parent possibly has the same instances as this object's parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IOrientCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IOrientCondition)base.GetOccurrence(companionOcc);
        }

        [Extension(typeof(OblaLio.IMatingCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Reached through the type switch in MatingCondition.Creator, so the subject is
                // already known to be an orient condition.
                return new OrientCondition((OblaLio.IMatingCondition)subject);
            }
        }

        internal OrientCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }

        private new OblaLio.IMatingCondition Subject { get { return Unwrap("this", this); } }

        internal new static OrientCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (OrientCondition)GeometricCondition.Wrap(subject);
        }

        internal new static ICollection<OrientCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            return Collections.CollectionHelper.ToArray(subjects, OrientCondition.Wrap);
        }

        internal new static IList<OrientCondition> Wrap(IList<OblaLio.IMatingCondition> subjects)
        {
            return Collections.CollectionHelper.ToArray<OblaLio.IMatingCondition, OrientCondition>(subjects, OrientCondition.Wrap);
        }

        internal new static OblaLio.IMatingCondition Unwrap(string argName, OrientCondition wrapper)
        {
            return GeometricCondition.Unwrap(argName, wrapper);
        }

        internal new static ICollection<OblaLio.IMatingCondition> Unwrap(string argName, ICollection<OrientCondition> wrappers)
        {
            return Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal new static IList<OblaLio.IMatingCondition> Unwrap(string argName, IList<OrientCondition> wrappers)
        {
            return Collections.CollectionHelper.ToArray<OrientCondition, OblaLio.IMatingCondition>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Routes creation to the shared static instance, so both Create overloads use the same
        /// checks.
        /// </summary>
        private static MatingConditionStatic Static
        {
            get { return MatingConditionStatic.Instance; }
        }

        /// <summary>
        /// Creates the instance of the orient condition.
        /// </summary>
        /// <param name="parent">The part where the condition will be placed.</param>
        /// <param name="geometricA">The first geometric object defining the condition (must be an axis or a plane). Either this object or <paramref name="geometricB"/> must be an instance of an object or a descendant of the part, or both must be descendants of the part.</param>
        /// <param name="geometricB">The second geometric object defining the condition (must be a axis or a plane). Either this object or <paramref name="geometricA"/> must be an instance of an object or a descendant of the part, or both must be descendants of the part.</param>
        /// <returns>The newly created mating condition object.</returns>
        new public static OrientCondition Create(Part parent, IHasShape geometricA, IHasShape geometricB)
        {
            // The cast to the concrete class holds only when the returned occurrence is the
            // master, meaning the parent given is not an instance path.
            return (OrientCondition)Static.CreateOrientCondition(parent, geometricA, geometricB);
        }

        /// <summary>
        /// Creates the instance of the orient condition.
        /// </summary>
        /// <param name="parent">The part where the condition will be placed.</param>
        /// <param name="geometricA">The first geometric object defining the condition (must be an axis or a plane). Either this object or <paramref name="geometricB"/> must be an instance of an object or a descendant of the part, or both must be descendants of the part.</param>
        /// <param name="geometricB">The second geometric object defining the condition (must be a axis or a plane). Either this object or <paramref name="geometricA"/> must be an instance of an object or a descendant of the part, or both must be descendants of the part.</param>
        /// <returns>The newly created mating condition object.</returns>
        new public static IOrientCondition Create(IPart parent, IHasShape geometricA, IHasShape geometricB)
        {
            // Returns the interface, so occurrence wrappers for an instanced parent are accepted.
            return Static.CreateOrientCondition(parent, geometricA, geometricB);
        }

        /// <summary>
        /// Gets or sets the offset of the condition.
        /// </summary>
        /// <remarks>
        /// <include file='remarks.xml' path='remarks/anglePlane/unitAndRotationAboutAxisV19/*'/>
        /// </remarks>
        public double Offset
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<double>)(() =>
                {
                    // The offset of an orient condition is angular, as the included remarks
                    // describe.
                    return Subject.Offset;
                }));
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
                {
                    Subject.Offset = value;
                }));
            }
        }
    }

    /// <summary>
    /// Represents an aspect of a data object from the API document.
    /// </summary>
    public abstract class PartAspectGeneral : Aspect<IPart>
    {
        internal PartAspectGeneral(OblaLio.IPart subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Narrows the base subject to the part type. The cast assumes the aspect was built from a
        /// part.
        /// </summary>
        internal new OblaLio.IPart RawSubject { get { return (OblaLio.IPart)base.RawSubject; } }
        internal new OblaLio.IPart Subject { get { return (OblaLio.IPart)base.Subject; } }
    }

    /// <summary>
    /// Represents an aspect of a data object from the API document.
    /// </summary>
    public abstract class PartAspect : Aspect<Part>, IAspect<IPart>
    {
        internal PartAspect(OblaLio.IPart subject)
            : base(subject)
        {
        }

        internal new OblaLio.IPart RawSubject { get { return (OblaLio.IPart)base.RawSubject; } }
        internal new OblaLio.IPart Subject { get { return (OblaLio.IPart)base.Subject; } }

        /// <summary>
        /// Exposes the owner through the interface form used by the general aspect.
        /// </summary>
        IPart IAspect<IPart>.Owner
        {
            get { return Owner; }
        }
    }

    internal class RigidConditionGeneral : MatingConditionGeneral, IRigidCondition
    {
        internal RigidConditionGeneral(IMatingConditionOcc subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The subject is an occurrence, as produced by the Creator below.
        /// </summary>
        private new IMatingConditionOcc Subject { get { return (IMatingConditionOcc)Unwrap("this", this); } }

        internal new static IRigidCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return (IRigidCondition)MatingConditionGeneral.Wrap(subject);
        }

        internal new static ICollection<IRigidCondition> Wrap(ICollection<OblaLio.IMatingCondition> subjects)
        {
            return Collections.CollectionHelper.ToArray(subjects, RigidConditionGeneral.Wrap);
        }

        internal new static IList<IRigidCondition> Wrap(IList<OblaLio.IMatingCondition> subjects)
        {
            return Collections.CollectionHelper.ToArray<OblaLio.IMatingCondition, IRigidCondition>(subjects, RigidConditionGeneral.Wrap);
        }

        internal new static OblaLio.IMatingCondition Unwrap(string argName, IRigidCondition wrapper)
        {
            return MatingConditionGeneral.Unwrap(argName, wrapper);
        }

        internal new static ICollection<OblaLio.IMatingCondition> Unwrap(string argName, ICollection<IRigidCondition> wrappers)
        {
            return Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal new static IList<OblaLio.IMatingCondition> Unwrap(string argName, IList<IRigidCondition> wrappers)
        {
            return Collections.CollectionHelper.ToArray<IRigidCondition, OblaLio.IMatingCondition>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Gets the moniker of the object.
        /// </summary>
        public new Moniker<IRigidCondition> Moniker
        {
            get
            {
                return Moniker<IRigidCondition>.GetMoniker(Subject);
            }
        }

        /// <summary>
        /// Narrows the base Original to the rigid interface.
        /// </summary>
        public new IRigidCondition Original
        {
            get { return (IRigidCondition)base.Original; }
        }

        /// <summary>
        /// The cast assumes the master of a rigid occurrence is wrapped as a RigidCondition.
        /// </summary>
        public new RigidCondition Master
        {
            get { return (RigidCondition)base.Master; }
        }

        /// <summary>
        /// Returns the instance of this object whose parent has the specified instance path.
        /// </summary>
        /// <param name="instancePath">The instance path of the parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IRigidCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (IRigidCondition)base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Returns the instance of this object whose parent has the specified instance path.
        /// </summary>
        /// <param name="instance">The solo instance path of its parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IRigidCondition GetOccurrence(Instance instance)
        {
            return (IRigidCondition)base.GetOccurrence(instance);
        }

        /// <summary>
        /// Returns the instance of this object that shares the specified parent instance.
        /// </summary>
        /// <param name="companionOcc">An occurrence whose parent possibly has the same instances as this object's parent.</param>
        /// <returns>The instance of this object, or <c>null</c> if none exists.</returns>
        public new IRigidCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IRigidCondition)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets the first component of the rigid condition.
        /// </summary>
        public IComponent ComponentA
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<IComponent>)(() =>
                {
                    // The component is read from the underlying condition and wrapped in the same
                    // remote call.
                    return ComponentGeneral.Wrap(((OblaLio.IMatingCondition)Subject).ComponentA);
                }));
            }
        }

        /// <summary>
        /// Gets the second component of the rigid condition.
        /// </summary>
        public IComponent ComponentB
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<IComponent>)(() =>
                {
                    return ComponentGeneral.Wrap(((OblaLio.IMatingCondition)Subject).ComponentB);
                }));
            }
        }

        /// <summary>
        /// Registered for occurrence subjects. Masters go through RigidCondition's creator.
        /// </summary>
        [Extension(typeof(IMatingConditionOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new RigidConditionGeneral((IMatingConditionOcc)subject);
            }
        }

    }
}
