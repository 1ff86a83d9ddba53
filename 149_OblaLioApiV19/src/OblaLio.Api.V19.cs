/*
 * Wraps internal mating-condition, sheet-metal junction and coordinate-system axis objects in
 * public API classes: AlignCondition, AnchorCondition and ConicalBend wrap master objects, and the
 * classes ending in General wrap occurrence subjects (objects typed as ...Occ). In every class,
 * Wrap and Unwrap defer to the base class's static methods and cast the result, and each
 * collection overload maps its elements one at a time through the single-item form. Property reads
 * and writes run their work inside a delegate passed to RemoteObject.Result or
 * RemoteObject.Execute, tagged with a read or write access mode. Each class has a nested Creator
 * whose CreateWrapper casts a raw subject and calls the internal constructor. The master classes
 * report themselves as Master and null as Original, while the General classes take both from their
 * base and cast them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using OblaLio.Geometry;
using Color=System.Windows.Media.Color;
using ColorConverter=System.Windows.Media.ColorConverter;
using Matrix=OblaLio.Geometry.Matrix;
using Point=OblaLio.Geometry.Point3D;
using Vector=OblaLio.Geometry.Vector;
using OblaLio.SheetMetal;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.Api.V19.Extensibility;
using Encoding=System.Text.Encoding;
namespace OblaLio.Api.V19
{
    public partial class AlignCondition : GeometricCondition, IAlignCondition
    {
        /// <summary>
        /// Internal, so instances are built only inside this assembly, for example by the nested
        /// Creator; the subject is handed to the base constructor unchanged.
        /// </summary>
        internal AlignCondition(OblaLio.IMatingCondition subject) : 
                base(subject)
        {
        }
        /// <summary>
        /// Subject is recomputed on every access by unwrapping this wrapper rather than read from a
        /// field, so each read goes through the same base Unwrap path as wrapped arguments do, with
        /// "this" as the argument name.
        /// </summary>
        private OblaLio.IMatingCondition Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }
        /// <summary>
        /// The cast expects the base Wrap to return an AlignCondition for this subject; any other
        /// wrapper type makes the cast throw InvalidCastException, while a null result passes
        /// through as null.
        /// </summary>
        internal new static AlignCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return ((AlignCondition)(GeometricCondition.Wrap(subject)));
        }
        /// <summary>
        /// Passes the single-subject Wrap as a method group, so each element is wrapped exactly as
        /// a lone subject would be.
        /// </summary>
        internal new static System.Collections.Generic.ICollection<AlignCondition> Wrap(System.Collections.Generic.ICollection<OblaLio.IMatingCondition> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        internal new static System.Collections.Generic.IList<AlignCondition> Wrap(System.Collections.Generic.IList<OblaLio.IMatingCondition> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        /// <summary>
        /// The upcast to GeometricCondition binds the call to the base's single-wrapper Unwrap
        /// overload.
        /// </summary>
        internal new static OblaLio.IMatingCondition Unwrap(string argName, AlignCondition wrapper)
        {
            return GeometricCondition.Unwrap(argName, ((GeometricCondition)(wrapper)));
        }
        internal new static System.Collections.Generic.ICollection<OblaLio.IMatingCondition> Unwrap(string argName, System.Collections.Generic.ICollection<AlignCondition> wrappers)
        {
            // A lambda is used instead of a method group because argName must be captured and
            // passed along with each element.
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        internal new static System.Collections.Generic.IList<OblaLio.IMatingCondition> Unwrap(string argName, System.Collections.Generic.IList<AlignCondition> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        /// <summary>
        /// Built from the unwrapped Subject, so it is typed to the concrete class; the explicit
        /// IAlignCondition version below builds its moniker from the same subject but types it to
        /// the interface.
        /// </summary>
        public Moniker<AlignCondition> Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<AlignCondition>.GetMoniker(this.Subject);
            }
        }
        Moniker<IAlignCondition> IAlignCondition.Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<IAlignCondition>.GetMoniker(this.Subject);
            }
        }
        /// <summary>
        /// This class is the master form, so the master of the object is the object itself.
        /// </summary>
        AlignCondition IAlignCondition.Master
        {
            get
            {
                return this;
            }
        }
        /// <summary>
        /// A master is not derived from another occurrence, so the interface reports no original.
        /// </summary>
        IAlignCondition IAlignCondition.Original
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Each GetOccurrence overload uses the base lookup and only narrows the result to
        /// IAlignCondition; a non-null result of another type would throw InvalidCastException.
        /// </summary>
        public new IAlignCondition GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (IAlignCondition)(base.GetOccurrence(instancePath));
        }
        public new IAlignCondition GetOccurrence(Instance instance)
        {
            return (IAlignCondition)(base.GetOccurrence(instance));
        }
        public new IAlignCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IAlignCondition)(base.GetOccurrence(companionOcc));
        }
        /// <summary>
        /// All creation calls go through the single shared MatingConditionStatic instance.
        /// </summary>
        private static MatingConditionStatic Static
        {
            get
            {
                return MatingConditionStatic.Instance;
            }
        }
        /// <summary>
        /// The concrete-Part overload casts the factory result to AlignCondition, while the IPart
        /// overload returns the factory's interface result without a cast.
        /// </summary>
        public static AlignCondition Create(Part parent, IHasShape geometricA, IHasShape geometricB)
        {
            return ((AlignCondition)(Static.CreateAlignCondition(parent, geometricA, geometricB)));
        }
        public static IAlignCondition Create(IPart parent, IHasShape geometricA, IHasShape geometricB)
        {
            return Static.CreateAlignCondition(parent, geometricA, geometricB);
        }
        /// <summary>
        /// The getter runs under read access and the setter under write access, both allowed on any
        /// thread; the value is stored on the subject and is not cached in this wrapper.
        /// </summary>
        public double Offset
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Offset);
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {Subject.Offset = value;});
            }
        }
        /// <summary>
        /// The attribute ties this creator to OblaLio.IMatingCondition subjects; CreateWrapper
        /// casts the subject, so a subject of any other type throws InvalidCastException.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.IMatingCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new AlignCondition((OblaLio.IMatingCondition)(subject));
            }
        }
    }
    internal partial class AnchorConditionGeneral : MatingConditionGeneral, IAnchorCondition
    {
        /// <summary>
        /// Takes an occurrence subject (IMatingConditionOcc), unlike AnchorCondition, whose
        /// constructor takes the master mating condition.
        /// </summary>
        internal AnchorConditionGeneral(IMatingConditionOcc subject) : 
                base(subject)
        {
        }
        /// <summary>
        /// Unwrap returns an OblaLio.IMatingCondition, so the result is cast back to the occurrence
        /// interface; casting this to IAnchorCondition selects the interface-typed Unwrap overload.
        /// </summary>
        private IMatingConditionOcc Subject
        {
            get
            {
                return (IMatingConditionOcc)(Unwrap("this", (IAnchorCondition)this));
            }
        }
        /// <summary>
        /// Returns the interface type because both AnchorCondition and AnchorConditionGeneral
        /// implement IAnchorCondition, so either a master or an occurrence wrapper passes the cast.
        /// </summary>
        internal new static IAnchorCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return ((IAnchorCondition)(MatingConditionGeneral.Wrap(subject)));
        }
        internal new static System.Collections.Generic.ICollection<IAnchorCondition> Wrap(System.Collections.Generic.ICollection<OblaLio.IMatingCondition> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        internal new static System.Collections.Generic.IList<IAnchorCondition> Wrap(System.Collections.Generic.IList<OblaLio.IMatingCondition> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        /// <summary>
        /// The cast to the API IMatingCondition interface binds the call to the matching
        /// MatingConditionGeneral.Unwrap overload.
        /// </summary>
        internal new static OblaLio.IMatingCondition Unwrap(string argName, IAnchorCondition wrapper)
        {
            return MatingConditionGeneral.Unwrap(argName, ((IMatingCondition)(wrapper)));
        }
        internal new static System.Collections.Generic.ICollection<OblaLio.IMatingCondition> Unwrap(string argName, System.Collections.Generic.ICollection<IAnchorCondition> wrappers)
        {
            // The lambda captures argName so each element is unwrapped under the same argument
            // name.
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        internal new static System.Collections.Generic.IList<OblaLio.IMatingCondition> Unwrap(string argName, System.Collections.Generic.IList<IAnchorCondition> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        public new Moniker<IAnchorCondition> Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<IAnchorCondition>.GetMoniker(Subject);
            }
        }
        /// <summary>
        /// Original and Master come from the base and are only narrowed; Master is cast to the
        /// concrete AnchorCondition, so the base must return that class or null.
        /// </summary>
        public new IAnchorCondition Original
        {
            get
            {
                return (IAnchorCondition)(base.Original);
            }
        }
        public new AnchorCondition Master
        {
            get
            {
                return (AnchorCondition)(base.Master);
            }
        }
        /// <summary>
        /// Narrows the base occurrence lookup to IAnchorCondition, keeping the same path and
        /// instance semantics as the base.
        /// </summary>
        public new IAnchorCondition GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (IAnchorCondition)(base.GetOccurrence(instancePath));
        }
        public new IAnchorCondition GetOccurrence(Instance instance)
        {
            return (IAnchorCondition)(base.GetOccurrence(instance));
        }
        public new IAnchorCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IAnchorCondition)(base.GetOccurrence(companionOcc));
        }
        /// <summary>
        /// Reads ComponentA of the subject under read access and wraps it with
        /// ComponentGeneral.Wrap, so the caller gets an IComponent that may be a master or an
        /// occurrence wrapper; the cast to OblaLio.IMatingCondition exposes ComponentA on the
        /// occurrence subject.
        /// </summary>
        public IComponent Component
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ComponentGeneral.Wrap(((OblaLio.IMatingCondition)Subject).ComponentA));
            }
        }
        /// <summary>
        /// Registered for IMatingConditionOcc subjects, so occurrence subjects get this class while
        /// master subjects get AnchorCondition through its own Creator.
        /// </summary>
        [ExtensionAttribute(typeof(IMatingConditionOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new AnchorConditionGeneral((IMatingConditionOcc)(subject));
            }
        }
    }
    public partial class AnchorCondition : MatingCondition, IAnchorCondition
    {
        /// <summary>
        /// Takes the master mating condition; an occurrence subject is wrapped by
        /// AnchorConditionGeneral instead.
        /// </summary>
        internal AnchorCondition(OblaLio.IMatingCondition subject) : 
                base(subject)
        {
        }
        private OblaLio.IMatingCondition Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }
        /// <summary>
        /// The cast expects MatingCondition.Wrap to return an AnchorCondition for this subject,
        /// otherwise InvalidCastException is thrown.
        /// </summary>
        internal new static AnchorCondition Wrap(OblaLio.IMatingCondition subject)
        {
            return ((AnchorCondition)(MatingCondition.Wrap(subject)));
        }
        internal new static System.Collections.Generic.ICollection<AnchorCondition> Wrap(System.Collections.Generic.ICollection<OblaLio.IMatingCondition> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        internal new static System.Collections.Generic.IList<AnchorCondition> Wrap(System.Collections.Generic.IList<OblaLio.IMatingCondition> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        /// <summary>
        /// The upcast to MatingCondition selects the base's single-wrapper Unwrap overload.
        /// </summary>
        internal new static OblaLio.IMatingCondition Unwrap(string argName, AnchorCondition wrapper)
        {
            return MatingCondition.Unwrap(argName, ((MatingCondition)(wrapper)));
        }
        internal new static System.Collections.Generic.ICollection<OblaLio.IMatingCondition> Unwrap(string argName, System.Collections.Generic.ICollection<AnchorCondition> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        internal new static System.Collections.Generic.IList<OblaLio.IMatingCondition> Unwrap(string argName, System.Collections.Generic.IList<AnchorCondition> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        public Moniker<AnchorCondition> Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<AnchorCondition>.GetMoniker(this.Subject);
            }
        }
        Moniker<IAnchorCondition> IAnchorCondition.Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<IAnchorCondition>.GetMoniker(this.Subject);
            }
        }
        /// <summary>
        /// This master wrapper is its own master and has no original.
        /// </summary>
        AnchorCondition IAnchorCondition.Master
        {
            get
            {
                return this;
            }
        }
        IAnchorCondition IAnchorCondition.Original
        {
            get
            {
                return null;
            }
        }
        public new IAnchorCondition GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (IAnchorCondition)(base.GetOccurrence(instancePath));
        }
        public new IAnchorCondition GetOccurrence(Instance instance)
        {
            return (IAnchorCondition)(base.GetOccurrence(instance));
        }
        public new IAnchorCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IAnchorCondition)(base.GetOccurrence(companionOcc));
        }
        /// <summary>
        /// Anchor creation uses the same shared MatingConditionStatic instance as align creation.
        /// </summary>
        private static MatingConditionStatic Static
        {
            get
            {
                return MatingConditionStatic.Instance;
            }
        }
        /// <summary>
        /// The concrete overload casts the factory's result to AnchorCondition; the
        /// IPart/IComponent overload returns the factory result as it is.
        /// </summary>
        public static AnchorCondition Create(Part parent, Component component)
        {
            return ((AnchorCondition)(Static.CreateAnchorCondition(parent, component)));
        }
        public static IAnchorCondition Create(IPart parent, IComponent component)
        {
            return Static.CreateAnchorCondition(parent, component);
        }
        /// <summary>
        /// Wraps ComponentA with Component.Wrap, which gives the concrete Component type; the
        /// occurrence wrapper instead uses ComponentGeneral.Wrap and returns an interface.
        /// </summary>
        public Component Component
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V19.Component.Wrap(Subject.ComponentA));
            }
        }
        /// <summary>
        /// Forwards to the public Component property, so both access paths do the same read-access
        /// call.
        /// </summary>
        IComponent IAnchorCondition.Component
        {
            get
            {
                return this.Component;
            }
        }
        [ExtensionAttribute(typeof(OblaLio.IMatingCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new AnchorCondition((OblaLio.IMatingCondition)(subject));
            }
        }
    }
    internal partial class ConicalBendGeneral : AxialBendGeneral, IConicalBend
    {
        /// <summary>
        /// Holds a sheet-metal junction occurrence; the master bend is wrapped by ConicalBend.
        /// </summary>
        internal ConicalBendGeneral(OblaLio.SheetMetal.ISheetMetalJunctionOcc subject) : 
                base(subject)
        {
        }
        /// <summary>
        /// Re-exposes the base RawSubject with no cast, so the base property already has the
        /// occurrence junction type.
        /// </summary>
        internal new OblaLio.SheetMetal.ISheetMetalJunctionOcc RawSubject
        {
            get
            {
                return base.RawSubject;
            }
        }
        /// <summary>
        /// Unwrap returns an ISheetMetalJunction, so the result is cast back to the occurrence
        /// interface; casting this to IConicalBend selects the interface Unwrap overload.
        /// </summary>
        private OblaLio.SheetMetal.ISheetMetalJunctionOcc Subject
        {
            get
            {
                return (OblaLio.SheetMetal.ISheetMetalJunctionOcc)(Unwrap("this", (IConicalBend)this));
            }
        }
        /// <summary>
        /// The cast to IConicalBend accepts either a ConicalBend or a ConicalBendGeneral, since
        /// both implement it.
        /// </summary>
        internal new static IConicalBend Wrap(OblaLio.SheetMetal.ISheetMetalJunction subject)
        {
            return ((IConicalBend)(AxialBendGeneral.Wrap(subject)));
        }
        internal new static System.Collections.Generic.ICollection<IConicalBend> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        internal new static System.Collections.Generic.IList<IConicalBend> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        /// <summary>
        /// The cast to IAxialBend binds the call to the AxialBendGeneral.Unwrap overload for
        /// axial-bend wrappers.
        /// </summary>
        internal new static OblaLio.SheetMetal.ISheetMetalJunction Unwrap(string argName, IConicalBend wrapper)
        {
            return AxialBendGeneral.Unwrap(argName, ((IAxialBend)(wrapper)));
        }
        internal new static System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.ICollection<IConicalBend> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        internal new static System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.IList<IConicalBend> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        public new Moniker<IConicalBend> Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<IConicalBend>.GetMoniker(Subject);
            }
        }
        /// <summary>
        /// Original and Master are taken from the base and narrowed; Master must be a ConicalBend
        /// or null for the cast to succeed.
        /// </summary>
        public new IConicalBend Original
        {
            get
            {
                return (IConicalBend)(base.Original);
            }
        }
        public new ConicalBend Master
        {
            get
            {
                return (ConicalBend)(base.Master);
            }
        }
        /// <summary>
        /// Narrows the base occurrence lookups to IConicalBend.
        /// </summary>
        public new IConicalBend GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (IConicalBend)(base.GetOccurrence(instancePath));
        }
        public new IConicalBend GetOccurrence(Instance instance)
        {
            return (IConicalBend)(base.GetOccurrence(instance));
        }
        public new IConicalBend GetOccurrence(IDocObject companionOcc)
        {
            return (IConicalBend)(base.GetOccurrence(companionOcc));
        }
        /// <summary>
        /// Delegates to the master bend, so every occurrence reports the master's radius: two
        /// instances of one bend both return the value computed by ConicalBend.NominalInnerRadius.
        /// The master getter already makes the remote read call, so none is made here.
        /// </summary>
        public double NominalInnerRadius
        {
            get
            {
                return Master.NominalInnerRadius;
            }
        }
        /// <summary>
        /// Registered for junction occurrence subjects; the master ConicalBend Creator is
        /// registered for ISheetMetalJunction.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.SheetMetal.ISheetMetalJunctionOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new ConicalBendGeneral((OblaLio.SheetMetal.ISheetMetalJunctionOcc)(subject));
            }
        }
    }
    public partial class ConicalBend : AxialBend, IConicalBend
    {
        /// <summary>
        /// Takes the master sheet-metal junction; occurrences are wrapped by ConicalBendGeneral.
        /// </summary>
        internal ConicalBend(OblaLio.SheetMetal.ISheetMetalJunction subject) : 
                base(subject)
        {
        }
        private OblaLio.SheetMetal.ISheetMetalJunction Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }
        /// <summary>
        /// The cast expects AxialBend.Wrap to return a ConicalBend for this subject, otherwise
        /// InvalidCastException is thrown.
        /// </summary>
        internal new static ConicalBend Wrap(OblaLio.SheetMetal.ISheetMetalJunction subject)
        {
            return ((ConicalBend)(AxialBend.Wrap(subject)));
        }
        internal new static System.Collections.Generic.ICollection<ConicalBend> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        internal new static System.Collections.Generic.IList<ConicalBend> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        /// <summary>
        /// The upcast to AxialBend selects the base's single-wrapper Unwrap overload.
        /// </summary>
        internal new static OblaLio.SheetMetal.ISheetMetalJunction Unwrap(string argName, ConicalBend wrapper)
        {
            return AxialBend.Unwrap(argName, ((AxialBend)(wrapper)));
        }
        internal new static System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.ICollection<ConicalBend> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        internal new static System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.IList<ConicalBend> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        public Moniker<ConicalBend> Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<ConicalBend>.GetMoniker(this.Subject);
            }
        }
        Moniker<IConicalBend> IConicalBend.Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<IConicalBend>.GetMoniker(this.Subject);
            }
        }
        /// <summary>
        /// This is the master form, so it is its own master and has no original.
        /// </summary>
        ConicalBend IConicalBend.Master
        {
            get
            {
                return this;
            }
        }
        IConicalBend IConicalBend.Original
        {
            get
            {
                return null;
            }
        }
        public new IConicalBend GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (IConicalBend)(base.GetOccurrence(instancePath));
        }
        public new IConicalBend GetOccurrence(Instance instance)
        {
            return (IConicalBend)(base.GetOccurrence(instance));
        }
        public new IConicalBend GetOccurrence(IDocObject companionOcc)
        {
            return (IConicalBend)(base.GetOccurrence(companionOcc));
        }
        /// <summary>
        /// Inside a read-access call, fetches bend properties from the junction and returns their
        /// InnerRadius. When no bend properties are available, the delegate throws
        /// InvalidOperationException instead of returning a default radius such as zero.
        /// </summary>
        public double NominalInnerRadius
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {BendProperties bendProperties = this.GetJunction().GetBendProperties(); if (bendProperties==null) {throw new System.InvalidOperationException("Could not compute bend radius.");} return bendProperties.InnerRadius;});
            }
        }
        /// <summary>
        /// Registered for master junction subjects; CreateWrapper casts the subject, so any other
        /// type throws InvalidCastException.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.SheetMetal.ISheetMetalJunction))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new ConicalBend((OblaLio.SheetMetal.ISheetMetalJunction)(subject));
            }
        }
    }
    internal partial class CoordinateAxisGeneral : DocObjectGeneral, ICoordinateAxis
    {
        /// <summary>
        /// Wraps a coordinate-system axis occurrence, with DocObjectGeneral as its base.
        /// </summary>
        internal CoordinateAxisGeneral(ICoordinateSystemAxisOcc subject) : 
                base(subject)
        {
        }
        /// <summary>
        /// The base RawSubject has a broader type, so it is cast down to the axis occurrence
        /// interface; a subject of another type would throw InvalidCastException.
        /// </summary>
        internal new ICoordinateSystemAxisOcc RawSubject
        {
            get
            {
                return (ICoordinateSystemAxisOcc)(base.RawSubject);
            }
        }
        /// <summary>
        /// Unwrap returns an ICoordinateSystemAxis, so the result is cast to the occurrence
        /// interface; casting this to ICoordinateAxis selects the interface overload.
        /// </summary>
        private ICoordinateSystemAxisOcc Subject
        {
            get
            {
                return (ICoordinateSystemAxisOcc)(Unwrap("this", (ICoordinateAxis)this));
            }
        }
        /// <summary>
        /// The cast to IEvaluation selects the DocObjectGeneral.Wrap overload, and the result is
        /// narrowed to ICoordinateAxis.
        /// </summary>
        internal new static ICoordinateAxis Wrap(ICoordinateSystemAxis subject)
        {
            return ((ICoordinateAxis)(DocObjectGeneral.Wrap((IEvaluation)subject)));
        }
        internal new static System.Collections.Generic.ICollection<ICoordinateAxis> Wrap(System.Collections.Generic.ICollection<ICoordinateSystemAxis> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        internal new static System.Collections.Generic.IList<ICoordinateAxis> Wrap(System.Collections.Generic.IList<ICoordinateSystemAxis> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        /// <summary>
        /// The base Unwrap result is narrowed to the raw axis interface.
        /// </summary>
        internal new static ICoordinateSystemAxis Unwrap(string argName, ICoordinateAxis wrapper)
        {
            return (ICoordinateSystemAxis)(DocObjectGeneral.Unwrap(argName, wrapper));
        }
        internal new static System.Collections.Generic.ICollection<ICoordinateSystemAxis> Unwrap(string argName, System.Collections.Generic.ICollection<ICoordinateAxis> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        internal new static System.Collections.Generic.IList<ICoordinateSystemAxis> Unwrap(string argName, System.Collections.Generic.IList<ICoordinateAxis> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, ((wrapper) => 
                    {
                        return Unwrap(argName, wrapper);
                    }));
        }
        public new Moniker<ICoordinateAxis> Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<ICoordinateAxis>.GetMoniker(Subject);
            }
        }
        /// <summary>
        /// Original and Master come from DocObjectGeneral and are narrowed, with Master cast to the
        /// concrete CoordinateAxis.
        /// </summary>
        public new ICoordinateAxis Original
        {
            get
            {
                return (ICoordinateAxis)(base.Original);
            }
        }
        public new CoordinateAxis Master
        {
            get
            {
                return (CoordinateAxis)(base.Master);
            }
        }
        public new ICoordinateAxis GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
        {
            return (ICoordinateAxis)(base.GetOccurrence(instancePath));
        }
        public new ICoordinateAxis GetOccurrence(Instance instance)
        {
            return (ICoordinateAxis)(base.GetOccurrence(instance));
        }
        public new ICoordinateAxis GetOccurrence(IDocObject companionOcc)
        {
            return (ICoordinateAxis)(base.GetOccurrence(companionOcc));
        }
        /// <summary>
        /// Narrows the base Parent to ICoordinateSystem, so the parent must be a coordinate-system
        /// wrapper or null.
        /// </summary>
        public ICoordinateSystem Parent
        {
            get
            {
                return (ICoordinateSystem)(base.Parent);
            }
        }
        /// <summary>
        /// An axis counts as read-only when its parent coordinate system is the default one.
        /// </summary>
        private bool IsReadOnly
        {
            get
            {
                return ((ICoordinateSystemAxis)Subject).Parent.IsDefault;
            }
        }
        /// <summary>
        /// Used by setters before they change anything, so edits to axes of the default coordinate
        /// system throw Error.ReadOnly and leave the subject unchanged.
        /// </summary>
        private void CheckReadOnly()
        {
            if (IsReadOnly)
            {
                throw Error.ReadOnly;
            }
        }
        /// <summary>
        /// Converts the raw AxisId to the public AxisType through the static
        /// CoordinateAxis.GetAxisType helper, inside a read-access call.
        /// </summary>
        public AxisType AxisType
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => CoordinateAxis.GetAxisType(((ICoordinateSystemAxis)Subject).AxisId));
            }
        }
        /// <summary>
        /// The getter reads the raw label under read access. The setter runs CheckReadOnly and the
        /// assignment in the same write-access delegate, so the read-only test and the change
        /// happen in one call.
        /// </summary>
        public string Label
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {return ((ICoordinateSystemAxis)Subject).Label;});
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {CheckReadOnly(); ((ICoordinateSystemAxis)Subject).Label = value;});
            }
        }
        /// <summary>
        /// Each read builds a new CurveShape around a freshly wrapped Line from the axis, so the
        /// returned object is created per access and not cached in this wrapper.
        /// </summary>
        public OblaLio.Api.V19.Geometry.ICurveShape<OblaLio.Api.V19.Geometry.Line> Shape
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new OblaLio.Api.V19.Geometry.CurveShape<OblaLio.Api.V19.Geometry.Line>(OblaLio.Api.V19.Geometry.Line.Wrap(((ICoordinateSystemAxis)Subject).Line), false));
            }
        }
        /// <summary>
        /// Both explicit interface implementations forward to the typed Shape, so every shape
        /// access path does the same read.
        /// </summary>
        OblaLio.Api.V19.Geometry.ICurveShape OblaLio.Api.V19.Geometry.IHasCurveShape.Shape
        {
            get
            {
                return Shape;
            }
        }
        OblaLio.Api.V19.Geometry.IShape IHasShape.Shape
        {
            get
            {
                return Shape;
            }
        }
        /// <summary>
        /// Registered for ICoordinateSystemAxisOcc subjects; CreateWrapper casts the subject and
        /// builds the occurrence wrapper.
        /// </summary>
        [ExtensionAttribute(typeof(ICoordinateSystemAxisOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CoordinateAxisGeneral((ICoordinateSystemAxisOcc)(subject));
            }
        }
    }
}
