/*
 * Exposes gear and general geometric mating conditions through two parallel wrapper families:
 * public master classes built over IMatingCondition, and internal "General" classes built over
 * IMatingConditionOcc occurrences. Each family forms a chain, Gear to Geometric to Mating, and the
 * occurrence chain ends at DocObjectGeneral; static Wrap and Unwrap climb it level by level and
 * cast the result to the narrower type. Nested Creator classes build new wrappers, and
 * MatingConditionGeneral.Creator picks one of seven per-kind creators from the condition's Type.
 * Property reads and writes hand a delegate to RemoteObject with a read or write access flag, and
 * that delegate unwraps the subject again on every call rather than caching it.
 */
#pragma warning disable 1591

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Occurrence-side wrapper for gear conditions that holds an IMatingConditionOcc. It inherits
    /// GeometricA, GeometricB, IsReversed and IsValid from GeometricConditionGeneral and adds only
    /// IsBelt. The other members are redeclared with new so that callers holding this type get
    /// IGearCondition-typed results without casting.
    /// </summary>
    internal class GearConditionGeneral : global::OblaLio.Api.V19.GeometricConditionGeneral, global::OblaLio.Api.V19.IGearCondition
    {
        /// <summary>
        /// The constructor only forwards the subject to the base and keeps no field of its own;
        /// every member gets the subject back through Unwrap.
        /// </summary>
        internal GearConditionGeneral(global::OblaLio.IMatingConditionOcc subject) : 
                base(subject)
        {
        }
        
        /// <summary>
        /// Re-derived on every access rather than stored. It unwraps this wrapper under the
        /// argument name "this" and casts the result to the occurrence interface, so the cast
        /// throws InvalidCastException if the unwrapped object is only an IMatingCondition.
        /// </summary>
        private global::OblaLio.IMatingConditionOcc Subject
        {
            get
            {
                // Overload resolution picks the single-wrapper Unwrap because this instance is an
                // IGearCondition, and that call walks GeometricConditionGeneral,
                // MatingConditionGeneral and DocObjectGeneral in turn.
                return ((global::OblaLio.IMatingConditionOcc)(GearConditionGeneral.Unwrap("this", this)));
            }
        }

        /// <summary>
        /// The attribute tags this creator with IMatingConditionOcc, the same type named on
        /// GeometricConditionGeneral.Creator and MatingConditionGeneral.Creator.
        /// MatingConditionGeneral keeps a static instance of this creator and calls it when a
        /// condition's Type is Gear.
        /// </summary>
        [global::OblaLio.ExtensionAttribute(typeof(global::OblaLio.IMatingConditionOcc))]
        internal new class Creator : global::OblaLio.Api.V19.WrapperCreator<global::OblaLio.IEvaluation, global::OblaLio.Api.V19.IDocObject>
        {
            
            public override global::OblaLio.Api.V19.IDocObject CreateWrapper(global::OblaLio.IEvaluation subject)
            {
                // A new wrapper is built on every call with no lookup or cache, so two calls for
                // the same subject give two distinct objects. The cast throws if the evaluation is
                // not an IMatingConditionOcc.
                return new global::OblaLio.Api.V19.GearConditionGeneral(((global::OblaLio.IMatingConditionOcc)(subject)));
            }
        }
        
        /// <summary>
        /// Climbs to DocObjectGeneral.Wrap through the Geometric and Mating levels, casting at each
        /// one. A null result stays null because a reference cast of null succeeds. A wrapper that
        /// is not an IGearCondition, such as a plain MatingConditionGeneral, makes the final cast
        /// throw InvalidCastException.
        /// </summary>
        internal new static global::OblaLio.Api.V19.IGearCondition Wrap(global::OblaLio.IMatingCondition subject)
        {
            return ((global::OblaLio.Api.V19.IGearCondition)(global::OblaLio.Api.V19.GeometricConditionGeneral.Wrap(subject)));
        }
        
        /// <summary>
        /// The method group resolves to the single-subject Wrap because the Converter takes an
        /// IMatingCondition and returns an IGearCondition. Every element therefore follows the
        /// single Wrap rules, and the first element whose wrapper is not a gear condition throws.
        /// </summary>
        internal new static global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.IGearCondition> Wrap(global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IGearCondition>(subjects, new global::System.Converter<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IGearCondition>(global::OblaLio.Api.V19.GearConditionGeneral.Wrap));
        }
        
        /// <summary>
        /// The upcast to ICollection always succeeds because IList&lt;T&gt; extends
        /// ICollection&lt;T&gt;. List and collection inputs therefore go through the same ToArray
        /// call with the same converter, and the one result serves as the IList return value.
        /// </summary>
        internal new static global::System.Collections.Generic.IList<global::OblaLio.Api.V19.IGearCondition> Wrap(global::System.Collections.Generic.IList<global::OblaLio.IMatingCondition> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IGearCondition>(((global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition>)(subjects)), new global::System.Converter<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IGearCondition>(global::OblaLio.Api.V19.GearConditionGeneral.Wrap));
        }
        
        /// <summary>
        /// Mirror of Wrap: it goes down the same chain to DocObjectGeneral.Unwrap, passing argName
        /// unchanged at every level and casting the raw object back to IMatingCondition.
        /// </summary>
        internal new static global::OblaLio.IMatingCondition Unwrap(string argName, global::OblaLio.Api.V19.IGearCondition wrapper)
        {
            return ((global::OblaLio.IMatingCondition)(global::OblaLio.Api.V19.GeometricConditionGeneral.Unwrap(argName, wrapper)));
        }
        
        /// <summary>
        /// An anonymous delegate is needed because Converter takes one argument while Unwrap takes
        /// two. The delegate captures argName, so with argName "conditions" and three wrappers,
        /// each element goes through Unwrap("conditions", wrapper).
        /// </summary>
        internal new static global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition> Unwrap(string argName, global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.IGearCondition> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.Api.V19.IGearCondition, global::OblaLio.IMatingCondition>(wrappers, new global::System.Converter<global::OblaLio.Api.V19.IGearCondition, global::OblaLio.IMatingCondition>(delegate(global::OblaLio.Api.V19.IGearCondition wrapper)
            {
                return global::OblaLio.Api.V19.GearConditionGeneral.Unwrap(argName, wrapper);
            }));
        }
        
        /// <summary>
        /// Same as the collection overload; the upcast only sends the list through the shared
        /// ToArray call, and the captured argName applies to every element.
        /// </summary>
        internal new static global::System.Collections.Generic.IList<global::OblaLio.IMatingCondition> Unwrap(string argName, global::System.Collections.Generic.IList<global::OblaLio.Api.V19.IGearCondition> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.Api.V19.IGearCondition, global::OblaLio.IMatingCondition>(((global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.IGearCondition>)(wrappers)), new global::System.Converter<global::OblaLio.Api.V19.IGearCondition, global::OblaLio.IMatingCondition>(delegate(global::OblaLio.Api.V19.IGearCondition wrapper)
            {
                return global::OblaLio.Api.V19.GearConditionGeneral.Unwrap(argName, wrapper);
            }));
        }
        
        /// <summary>
        /// The moniker is keyed on the unwrapped occurrence subject and typed for IGearCondition.
        /// Because it hides the base property with new, a reference typed as a base class still
        /// reaches the base Moniker.
        /// </summary>
        public new global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.IGearCondition> Moniker
        {
            get
            {
                return global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.IGearCondition>.GetMoniker(this.Subject);
            }
        }
        
        /// <summary>
        /// Passes through whatever the base reports as original; null stays null, and a non-gear
        /// value makes the cast throw.
        /// </summary>
        public new global::OblaLio.Api.V19.IGearCondition Original
        {
            get
            {
                return ((global::OblaLio.Api.V19.IGearCondition)(base.Original));
            }
        }
        
        /// <summary>
        /// Converts the base master into the public GearCondition class, which links an occurrence
        /// wrapper back to its master-side wrapper type.
        /// </summary>
        public new global::OblaLio.Api.V19.GearCondition Master
        {
            get
            {
                return ((global::OblaLio.Api.V19.GearCondition)(base.Master));
            }
        }
        
        /// <summary>
        /// Each GetOccurrence overload forwards its argument to the base unchanged and only narrows
        /// the returned type; this one takes a full instance path.
        /// </summary>
        public new global::OblaLio.Api.V19.IGearCondition GetOccurrence(global::System.Collections.Generic.IList<global::OblaLio.Api.V19.Instance> instancePath)
        {
            return ((global::OblaLio.Api.V19.IGearCondition)(base.GetOccurrence(instancePath)));
        }
        
        /// <summary>
        /// Single-instance form of the lookup; the cast to IGearCondition throws if the base
        /// returns a wrapper of another kind.
        /// </summary>
        public new global::OblaLio.Api.V19.IGearCondition GetOccurrence(global::OblaLio.Api.V19.Instance instance)
        {
            return ((global::OblaLio.Api.V19.IGearCondition)(base.GetOccurrence(instance)));
        }
        
        /// <summary>
        /// Companion-occurrence form; like the other two overloads it adds no logic beyond
        /// narrowing the base result.
        /// </summary>
        public new global::OblaLio.Api.V19.IGearCondition GetOccurrence(global::OblaLio.Api.V19.IDocObject companionOcc)
        {
            return ((global::OblaLio.Api.V19.IGearCondition)(base.GetOccurrence(companionOcc)));
        }
        
        /// <summary>
        /// Stores no state of its own: the getter reads the subject's IsRotationDirectionReversed
        /// and the setter writes that same flag. Both calls allow UseThread.Any, and the getter is
        /// tagged Access.Read while the setter is tagged Access.Write.
        /// </summary>
        public bool IsBelt
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<bool>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    // Subject is evaluated inside the delegate, so the unwrap happens only when
                    // the delegate is invoked, not when the getter starts.
                    return this.Subject.IsRotationDirectionReversed;
                });
            }
            set
            {
                global::OblaLio.Api.V19.RemoteObject.Execute(global::OblaLio.Api.V19.RemoteObject.Access.Write, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    // The delegate captures the setter's value, so the assigned flag is the one
                    // passed to the property even if the delegate runs later.
                    this.Subject.IsRotationDirectionReversed = value;
                });
            }
        }
    }
    
    /// <summary>
    /// Public master-side gear wrapper over IMatingCondition. It adds static Create factories, and
    /// its explicit interface members report the object as its own master with no original.
    /// Occurrence-side access goes through the GetOccurrence overloads, which return IGearCondition
    /// rather than this class.
    /// </summary>
    public class GearCondition : global::OblaLio.Api.V19.GeometricCondition, global::OblaLio.Api.V19.IGearCondition
    {
        /// <summary>
        /// The constructor is internal, so outside code obtains instances through Create or through
        /// the Creator, not through new.
        /// </summary>
        internal GearCondition(global::OblaLio.IMatingCondition subject) : 
                base(subject)
        {
        }
        
        /// <summary>
        /// No extra cast is needed here, unlike the occurrence classes, because
        /// GearCondition.Unwrap already returns IMatingCondition.
        /// </summary>
        private global::OblaLio.IMatingCondition Subject
        {
            get
            {
                return GearCondition.Unwrap("this", this);
            }
        }

        #pragma warning disable 1591
        /// <summary>
        /// Tagged with IMatingCondition rather than the occurrence interface. CreateWrapper builds
        /// a GearCondition for any subject it receives, without looking at the condition's Type.
        /// </summary>
        [global::OblaLio.ExtensionAttribute(typeof(global::OblaLio.IMatingCondition))]
        internal new class Creator : global::OblaLio.Api.V19.WrapperCreator<global::OblaLio.IEvaluation, global::OblaLio.Api.V19.IDocObject>
        {
            
            public override global::OblaLio.Api.V19.IDocObject CreateWrapper(global::OblaLio.IEvaluation subject)
            {
                // Each call allocates a new GearCondition; the cast throws if the evaluation is
                // not an IMatingCondition.
                return new global::OblaLio.Api.V19.GearCondition(((global::OblaLio.IMatingCondition)(subject)));
            }
        }
        #pragma warning restore 1591
        
        /// <summary>
        /// The cast targets the concrete GearCondition class, which is stricter than
        /// IGearCondition. An occurrence wrapper such as GearConditionGeneral is not a
        /// GearCondition and would make the cast throw.
        /// </summary>
        internal new static global::OblaLio.Api.V19.GearCondition Wrap(global::OblaLio.IMatingCondition subject)
        {
            return ((global::OblaLio.Api.V19.GearCondition)(global::OblaLio.Api.V19.GeometricCondition.Wrap(subject)));
        }
        
        /// <summary>
        /// The converter resolves to the single-subject Wrap, so one non-GearCondition element
        /// makes the whole conversion throw.
        /// </summary>
        internal new static global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.GearCondition> Wrap(global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.GearCondition>(subjects, new global::System.Converter<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.GearCondition>(global::OblaLio.Api.V19.GearCondition.Wrap));
        }
        
        /// <summary>
        /// The upcast to ICollection cannot fail, and it lets list input share the collection path
        /// unchanged.
        /// </summary>
        internal new static global::System.Collections.Generic.IList<global::OblaLio.Api.V19.GearCondition> Wrap(global::System.Collections.Generic.IList<global::OblaLio.IMatingCondition> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.GearCondition>(((global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition>)(subjects)), new global::System.Converter<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.GearCondition>(global::OblaLio.Api.V19.GearCondition.Wrap));
        }
        
        /// <summary>
        /// Goes down through GeometricCondition.Unwrap with argName unchanged and casts the raw
        /// result back to IMatingCondition.
        /// </summary>
        internal new static global::OblaLio.IMatingCondition Unwrap(string argName, global::OblaLio.Api.V19.GearCondition wrapper)
        {
            return ((global::OblaLio.IMatingCondition)(global::OblaLio.Api.V19.GeometricCondition.Unwrap(argName, wrapper)));
        }
        
        /// <summary>
        /// The delegate closes over argName so that every wrapper in the collection is unwrapped
        /// under the same argument name.
        /// </summary>
        internal new static global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition> Unwrap(string argName, global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.GearCondition> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.Api.V19.GearCondition, global::OblaLio.IMatingCondition>(wrappers, new global::System.Converter<global::OblaLio.Api.V19.GearCondition, global::OblaLio.IMatingCondition>(delegate(global::OblaLio.Api.V19.GearCondition wrapper)
            {
                return global::OblaLio.Api.V19.GearCondition.Unwrap(argName, wrapper);
            }));
        }
        
        /// <summary>
        /// List form of the same conversion; the captured argName and the per-element Unwrap are
        /// identical to the collection overload.
        /// </summary>
        internal new static global::System.Collections.Generic.IList<global::OblaLio.IMatingCondition> Unwrap(string argName, global::System.Collections.Generic.IList<global::OblaLio.Api.V19.GearCondition> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.Api.V19.GearCondition, global::OblaLio.IMatingCondition>(((global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.GearCondition>)(wrappers)), new global::System.Converter<global::OblaLio.Api.V19.GearCondition, global::OblaLio.IMatingCondition>(delegate(global::OblaLio.Api.V19.GearCondition wrapper)
            {
                return global::OblaLio.Api.V19.GearCondition.Unwrap(argName, wrapper);
            }));
        }
        
        /// <summary>
        /// <see cref="Moniker{T}"/> to access Wrapper Object of type "GearCondition"
        /// </summary>
        /// <remarks>
        /// <code><para>For normal SDK user, he can only use GearCondition as input.</para></code>
        /// </remarks>
        public new global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.GearCondition> Moniker
        {
            get
            {
                // Keyed on the master subject, an IMatingCondition, rather than on an occurrence.
                return global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.GearCondition>.GetMoniker(this.Subject);
            }
        }

        #pragma warning disable 1591
        /// <summary>
        /// Uses the same subject as the public Moniker but with IGearCondition as the type
        /// argument. Code holding an IGearCondition reaches this member, while code holding a
        /// GearCondition reaches the public one.
        /// </summary>
        global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.IGearCondition> global::OblaLio.Api.V19.IGearCondition.Moniker
        {
            get
            {
                return global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.IGearCondition>.GetMoniker(this.Subject);
            }
        }
        #pragma warning restore 1591
        #pragma warning disable 1591
        /// <summary>
        /// A master-side wrapper is its own master, so this returns the instance itself instead of
        /// asking the base as GearConditionGeneral.Master does.
        /// </summary>
        global::OblaLio.Api.V19.GearCondition global::OblaLio.Api.V19.IGearCondition.Master
        {
            get
            {
                return this;
            }
        }
        #pragma warning restore 1591
        #pragma warning disable 1591
        /// <summary>
        /// Always null: a master wrapper has no original, so code reading Original through
        /// IGearCondition must handle null.
        /// </summary>
        global::OblaLio.Api.V19.IGearCondition global::OblaLio.Api.V19.IGearCondition.Original
        {
            get
            {
                return null;
            }
        }
        #pragma warning restore 1591

        /// <summary>
        /// Used to access the 'GearCondition' as an 'Occurrence' given it's <paramref name="instancePath"/>
        /// </summary>
        /// <param name="instancePath">
        /// the <see cref="Instance"/> of containing <see cref="IOccurrence"/> such as <see cref="IComponent"/>. must be of type <see cref="Instance"/>
        /// </param>
        /// <returns>
        /// <see cref="IGearCondition"/> given it's <paramref name="instancePath"/>
        /// </returns>
        /// <remarks>
        /// <code><![CDATA[
        /// // Scenario 1:
        /// // Direct Access
        /// GearCondition directGearCondition = ...;
        /// List<Instance> foundInstance = ...;
        /// IGearCondition occurrenceGearCondition = directGearCondition.GetOccurrence(foundInstance);
        /// 
        /// //use the porporties/methods availiable in IGearCondition class to operate the object
        /// //... = occurrenceGearCondition.Type;
        /// //occurrenceGearCondition.Name = ;
        /// 
        /// 
        /// // Scenario 2:
        /// // Indirect Access via its Moniker
        /// Moniker<GearCondition> monikerGearCondition = directGearCondition.Moniker;
        /// GearCondition accessedGearCondition = monikerGearCondition.Resolve(window.Scene);
        /// List<Instance> foundInstance = ...;
        /// IGearCondition occurrenceGearCondition = accessedGearCondition.GetOccurrence(foundInstance);
        /// 
        /// //use the porporties/methods availiable in IGearCondition class to operate the object
        /// //... = occurrenceGearCondition.Type;
        /// //occurrenceGearCondition.Name = ;
        /// ]]></code>
        ///  <para>In this example, The High Level GearCondition</para>
        ///  <para>refer to:</para>
        ///  <para>- <see cref="OblaLio.Api.V19.GearCondition"/></para>
        ///  <para>The Low Level GearCondition</para>
        ///  <para>refer to:</para>
        ///  <para>- <see cref="OblaLio.Api.V19.IGearCondition"/></para>
        ///  <para>For more information on high/low level APIs, you can refer Members List</para>
        ///  <para>and SDK Developer Guide</para>
        /// </remarks>
        public new global::OblaLio.Api.V19.IGearCondition GetOccurrence(global::System.Collections.Generic.IList<global::OblaLio.Api.V19.Instance> instancePath)
        {
            // The base resolves the occurrence and this method only narrows it; a null result
            // passes through, and a non-gear result throws InvalidCastException.
            return ((global::OblaLio.Api.V19.IGearCondition)(base.GetOccurrence(instancePath)));
        }
        
        /// <summary>
        /// <see cref="IGearCondition.GetOccurrence(IList{Instance})"/>
        /// </summary>
        /// <param name="instance">
        /// the <see cref="Instance"/> of containing <see cref="IOccurrence"/> such as <see cref="IComponent"/>. must be of type <see cref="Instance"/>
        /// </param>
        public new global::OblaLio.Api.V19.IGearCondition GetOccurrence(global::OblaLio.Api.V19.Instance instance)
        {
            // Forwards a single Instance to the base lookup and applies the same narrowing cast as
            // the path overload.
            return ((global::OblaLio.Api.V19.IGearCondition)(base.GetOccurrence(instance)));
        }
        
        /// <summary>
        /// <see cref="IGearCondition.GetOccurrence(IList{Instance})"/>
        /// </summary>
        /// <param name="companionOcc">
        /// the <see cref="IOccurrence"/> that can be queried to determine the <see cref="Instance"/> to find the <see cref="IGearCondition"/>. <see cref="IGearCondition"/> must be of type <see cref="IOccurrence"/>
        /// </param>
        public new global::OblaLio.Api.V19.IGearCondition GetOccurrence(global::OblaLio.Api.V19.IDocObject companionOcc)
        {
            // Forwards the companion occurrence to the base, which decides how to locate the
            // matching occurrence; this method only casts the result.
            return ((global::OblaLio.Api.V19.IGearCondition)(base.GetOccurrence(companionOcc)));
        }
        
        /// <summary>
        /// Provides an access to a <see cref="GearCondition"/> static functions.
        /// </summary>
        private static global::OblaLio.Api.V19.MatingConditionStatic Static
        {
            get
            {
                // Both Create overloads go through this single shared MatingConditionStatic
                // instance.
                return global::OblaLio.Api.V19.MatingConditionStatic.Instance;
            }
        }

        /// <summary>
        /// <para>Create a new GearCondition.</para>
        /// </summary>
        /// <param name="parent">
        /// The <see cref="Part"/> to own the condition.
        /// </param>
        /// <param name="geometricA">
        /// The first geometry.
        /// </param>
        /// <param name="geometricB">
        /// The second geometry.
        /// </param>
        /// <returns>
        /// A new <see cref="GearCondition"/>.
        /// </returns>
        public static global::OblaLio.Api.V19.GearCondition Create(global::OblaLio.Api.V19.Part parent, global::OblaLio.Api.V19.IHasShape geometricA, global::OblaLio.Api.V19.IHasShape geometricB)
        {
            // The factory's result is cast to the concrete class, so this overload throws if the
            // factory returns an IGearCondition that is not a GearCondition.
            return ((global::OblaLio.Api.V19.GearCondition)(GearCondition.Static.CreateGearCondition(parent, geometricA, geometricB)));
        }
        
        /// <summary>
        /// <para>Create a new GearCondition.</para>
        /// </summary>
        /// <param name="parent">
        /// The <see cref="IPart"/> to own the condition.
        /// </param>
        /// <param name="geometricA">
        /// The first geometry.
        /// </param>
        /// <param name="geometricB">
        /// The second geometry.
        /// </param>
        /// <returns>
        /// A new GearCondition.
        /// </returns>
        public static global::OblaLio.Api.V19.IGearCondition Create(global::OblaLio.Api.V19.IPart parent, global::OblaLio.Api.V19.IHasShape geometricA, global::OblaLio.Api.V19.IHasShape geometricB)
        {
            // Returns the factory result without any cast, so any IGearCondition implementation,
            // master or occurrence, reaches the caller unchanged.
            return GearCondition.Static.CreateGearCondition(parent, geometricA, geometricB);
        }
        
        /// <summary>
        /// Reads and writes the same IsRotationDirectionReversed flag as
        /// GearConditionGeneral.IsBelt, but through the master subject rather than an occurrence.
        /// </summary>
        public bool IsBelt
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<bool>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    // The master subject is unwrapped inside the delegate each time it runs, so
                    // nothing about the subject is cached between reads.
                    return this.Subject.IsRotationDirectionReversed;
                });
            }
            set
            {
                global::OblaLio.Api.V19.RemoteObject.Execute(global::OblaLio.Api.V19.RemoteObject.Access.Write, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    // Write access is requested through RemoteObject.Execute, which takes no
                    // result; the captured value is assigned to the master subject's flag.
                    this.Subject.IsRotationDirectionReversed = value;
                });
            }
        }
    }
    
    /// <summary>
    /// Intermediate occurrence wrapper for conditions that relate two shaped geometries. It adds
    /// GeometricA, GeometricB, IsReversed and IsValid, all of which GearConditionGeneral inherits.
    /// </summary>
    internal class GeometricConditionGeneral : global::OblaLio.Api.V19.MatingConditionGeneral, global::OblaLio.Api.V19.IGeometricCondition
    {
        /// <summary>
        /// Like the gear class, the constructor only passes the occurrence to
        /// MatingConditionGeneral and keeps no state here.
        /// </summary>
        internal GeometricConditionGeneral(global::OblaLio.IMatingConditionOcc subject) : 
                base(subject)
        {
        }
        
        /// <summary>
        /// Unwraps under "this" and casts to the occurrence interface; the cast throws if the raw
        /// object is not an IMatingConditionOcc.
        /// </summary>
        private global::OblaLio.IMatingConditionOcc Subject
        {
            get
            {
                return ((global::OblaLio.IMatingConditionOcc)(GeometricConditionGeneral.Unwrap("this", this)));
            }
        }

        /// <summary>
        /// This creator is not one of the seven static creators in MatingConditionGeneral, so the
        /// Type switch there never calls it, although it shares the IMatingConditionOcc tag.
        /// </summary>
        [global::OblaLio.ExtensionAttribute(typeof(global::OblaLio.IMatingConditionOcc))]
        internal new class Creator : global::OblaLio.Api.V19.WrapperCreator<global::OblaLio.IEvaluation, global::OblaLio.Api.V19.IDocObject>
        {
            
            public override global::OblaLio.Api.V19.IDocObject CreateWrapper(global::OblaLio.IEvaluation subject)
            {
                // A new GeometricConditionGeneral is built for every call, with the same cast rule
                // as the other creators.
                return new global::OblaLio.Api.V19.GeometricConditionGeneral(((global::OblaLio.IMatingConditionOcc)(subject)));
            }
        }
        
        /// <summary>
        /// The cast to IGeometricCondition accepts a GearConditionGeneral, because it derives from
        /// this class. It rejects a plain MatingConditionGeneral, which the dispatching creator
        /// builds for unlisted types.
        /// </summary>
        internal new static global::OblaLio.Api.V19.IGeometricCondition Wrap(global::OblaLio.IMatingCondition subject)
        {
            return ((global::OblaLio.Api.V19.IGeometricCondition)(global::OblaLio.Api.V19.MatingConditionGeneral.Wrap(subject)));
        }
        
        /// <summary>
        /// Every element passes through the single-subject Wrap, which the method group selects
        /// from the Converter's signature.
        /// </summary>
        internal new static global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.IGeometricCondition> Wrap(global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IGeometricCondition>(subjects, new global::System.Converter<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IGeometricCondition>(global::OblaLio.Api.V19.GeometricConditionGeneral.Wrap));
        }
        
        /// <summary>
        /// List input is upcast to ICollection so that it shares the collection conversion; the
        /// upcast itself cannot throw.
        /// </summary>
        internal new static global::System.Collections.Generic.IList<global::OblaLio.Api.V19.IGeometricCondition> Wrap(global::System.Collections.Generic.IList<global::OblaLio.IMatingCondition> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IGeometricCondition>(((global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition>)(subjects)), new global::System.Converter<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IGeometricCondition>(global::OblaLio.Api.V19.GeometricConditionGeneral.Wrap));
        }
        
        /// <summary>
        /// Forwards argName unchanged to MatingConditionGeneral.Unwrap and casts the raw object to
        /// IMatingCondition.
        /// </summary>
        internal new static global::OblaLio.IMatingCondition Unwrap(string argName, global::OblaLio.Api.V19.IGeometricCondition wrapper)
        {
            return ((global::OblaLio.IMatingCondition)(global::OblaLio.Api.V19.MatingConditionGeneral.Unwrap(argName, wrapper)));
        }
        
        /// <summary>
        /// The captured argName is reused for every element, because Converter cannot carry the
        /// second argument.
        /// </summary>
        internal new static global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition> Unwrap(string argName, global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.IGeometricCondition> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.Api.V19.IGeometricCondition, global::OblaLio.IMatingCondition>(wrappers, new global::System.Converter<global::OblaLio.Api.V19.IGeometricCondition, global::OblaLio.IMatingCondition>(delegate(global::OblaLio.Api.V19.IGeometricCondition wrapper)
            {
                return global::OblaLio.Api.V19.GeometricConditionGeneral.Unwrap(argName, wrapper);
            }));
        }
        
        /// <summary>
        /// List form of the same unwrap; it differs from the collection overload only by the
        /// upcast.
        /// </summary>
        internal new static global::System.Collections.Generic.IList<global::OblaLio.IMatingCondition> Unwrap(string argName, global::System.Collections.Generic.IList<global::OblaLio.Api.V19.IGeometricCondition> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.Api.V19.IGeometricCondition, global::OblaLio.IMatingCondition>(((global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.IGeometricCondition>)(wrappers)), new global::System.Converter<global::OblaLio.Api.V19.IGeometricCondition, global::OblaLio.IMatingCondition>(delegate(global::OblaLio.Api.V19.IGeometricCondition wrapper)
            {
                return global::OblaLio.Api.V19.GeometricConditionGeneral.Unwrap(argName, wrapper);
            }));
        }
        
        /// <summary>
        /// Builds an IGeometricCondition-typed moniker from the occurrence subject, hiding the base
        /// member for callers holding this type.
        /// </summary>
        public new global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.IGeometricCondition> Moniker
        {
            get
            {
                return global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.IGeometricCondition>.GetMoniker(this.Subject);
            }
        }
        
        /// <summary>
        /// Narrows the base original; null stays null and a value of another kind throws.
        /// </summary>
        public new global::OblaLio.Api.V19.IGeometricCondition Original
        {
            get
            {
                return ((global::OblaLio.Api.V19.IGeometricCondition)(base.Original));
            }
        }
        
        /// <summary>
        /// The cast accepts a GearCondition master as well, because GearCondition derives from
        /// GeometricCondition.
        /// </summary>
        public new global::OblaLio.Api.V19.GeometricCondition Master
        {
            get
            {
                return ((global::OblaLio.Api.V19.GeometricCondition)(base.Master));
            }
        }
        
        /// <summary>
        /// Forwards the instance path to MatingConditionGeneral.GetOccurrence and narrows the
        /// result to IGeometricCondition.
        /// </summary>
        public new global::OblaLio.Api.V19.IGeometricCondition GetOccurrence(global::System.Collections.Generic.IList<global::OblaLio.Api.V19.Instance> instancePath)
        {
            return ((global::OblaLio.Api.V19.IGeometricCondition)(base.GetOccurrence(instancePath)));
        }
        
        /// <summary>
        /// Single-instance lookup that forwards unchanged and narrows the result.
        /// </summary>
        public new global::OblaLio.Api.V19.IGeometricCondition GetOccurrence(global::OblaLio.Api.V19.Instance instance)
        {
            return ((global::OblaLio.Api.V19.IGeometricCondition)(base.GetOccurrence(instance)));
        }
        
        /// <summary>
        /// Companion lookup that forwards unchanged and narrows the result.
        /// </summary>
        public new global::OblaLio.Api.V19.IGeometricCondition GetOccurrence(global::OblaLio.Api.V19.IDocObject companionOcc)
        {
            return ((global::OblaLio.Api.V19.IGeometricCondition)(base.GetOccurrence(companionOcc)));
        }
        
        /// <summary>
        /// The raw geometry is wrapped through DocObjectGeneral.Wrap inside the delegate, so every
        /// read wraps again. The cast throws if that wrapper is not an IHasShape.
        /// </summary>
        public global::OblaLio.Api.V19.IHasShape GeometricA
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<global::OblaLio.Api.V19.IHasShape>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    return ((global::OblaLio.Api.V19.IHasShape)(global::OblaLio.Api.V19.DocObjectGeneral.Wrap(this.Subject.GeometricA)));
                });
            }
        }
        
        /// <summary>
        /// Same as GeometricA but for the second geometry; there is no setter, so the pair can only
        /// be read through this wrapper.
        /// </summary>
        public global::OblaLio.Api.V19.IHasShape GeometricB
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<global::OblaLio.Api.V19.IHasShape>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    return ((global::OblaLio.Api.V19.IHasShape)(global::OblaLio.Api.V19.DocObjectGeneral.Wrap(this.Subject.GeometricB)));
                });
            }
        }
        
        /// <summary>
        /// Passes the subject's IsReversed through both ways, reading under Access.Read and writing
        /// under Access.Write.
        /// </summary>
        public bool IsReversed
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<bool>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    return this.Subject.IsReversed;
                });
            }
            set
            {
                global::OblaLio.Api.V19.RemoteObject.Execute(global::OblaLio.Api.V19.RemoteObject.Access.Write, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    this.Subject.IsReversed = value;
                });
            }
        }
        
        /// <summary>
        /// Read-only, with no setter; it reports the subject's IsValid flag as it stands at the
        /// moment of the read.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<bool>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    return this.Subject.IsValid;
                });
            }
        }
    }
    
    /// <summary>
    /// Public master-side wrapper for two-geometry conditions and the base class of GearCondition.
    /// It has no Create factory of its own, and it mirrors GeometricConditionGeneral's geometry
    /// members over an IMatingCondition.
    /// </summary>
    public class GeometricCondition : global::OblaLio.Api.V19.MatingCondition, global::OblaLio.Api.V19.IGeometricCondition
    {
        /// <summary>
        /// The constructor is internal and keeps no state; the subject is held by MatingCondition.
        /// </summary>
        internal GeometricCondition(global::OblaLio.IMatingCondition subject) : 
                base(subject)
        {
        }
        
        /// <summary>
        /// GeometricCondition.Unwrap already returns IMatingCondition, so no cast follows here.
        /// </summary>
        private global::OblaLio.IMatingCondition Subject
        {
            get
            {
                return GeometricCondition.Unwrap("this", this);
            }
        }

        #pragma warning disable 1591
        /// <summary>
        /// The creator is keyed on IMatingCondition and builds a GeometricCondition without
        /// checking the condition's Type.
        /// </summary>
        [global::OblaLio.ExtensionAttribute(typeof(global::OblaLio.IMatingCondition))]
        internal new class Creator : global::OblaLio.Api.V19.WrapperCreator<global::OblaLio.IEvaluation, global::OblaLio.Api.V19.IDocObject>
        {
            
            public override global::OblaLio.Api.V19.IDocObject CreateWrapper(global::OblaLio.IEvaluation subject)
            {
                // A fresh object on every call; the cast throws if the evaluation is not an
                // IMatingCondition.
                return new global::OblaLio.Api.V19.GeometricCondition(((global::OblaLio.IMatingCondition)(subject)));
            }
        }
        #pragma warning restore 1591
        
        /// <summary>
        /// Casts to the concrete GeometricCondition class. A GearCondition passes because it
        /// derives from this class, while occurrence wrappers throw.
        /// </summary>
        internal new static global::OblaLio.Api.V19.GeometricCondition Wrap(global::OblaLio.IMatingCondition subject)
        {
            return ((global::OblaLio.Api.V19.GeometricCondition)(global::OblaLio.Api.V19.MatingCondition.Wrap(subject)));
        }
        
        /// <summary>
        /// The converter resolves to the single-subject Wrap, so each element is checked against
        /// the concrete class.
        /// </summary>
        internal new static global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.GeometricCondition> Wrap(global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.GeometricCondition>(subjects, new global::System.Converter<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.GeometricCondition>(global::OblaLio.Api.V19.GeometricCondition.Wrap));
        }
        
        /// <summary>
        /// The upcast to ICollection cannot fail and sends the list through the same conversion.
        /// </summary>
        internal new static global::System.Collections.Generic.IList<global::OblaLio.Api.V19.GeometricCondition> Wrap(global::System.Collections.Generic.IList<global::OblaLio.IMatingCondition> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.GeometricCondition>(((global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition>)(subjects)), new global::System.Converter<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.GeometricCondition>(global::OblaLio.Api.V19.GeometricCondition.Wrap));
        }
        
        /// <summary>
        /// Forwards argName unchanged to MatingCondition.Unwrap and casts the raw result back.
        /// </summary>
        internal new static global::OblaLio.IMatingCondition Unwrap(string argName, global::OblaLio.Api.V19.GeometricCondition wrapper)
        {
            return ((global::OblaLio.IMatingCondition)(global::OblaLio.Api.V19.MatingCondition.Unwrap(argName, wrapper)));
        }
        
        /// <summary>
        /// The delegate captures argName so that every element is unwrapped under it.
        /// </summary>
        internal new static global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition> Unwrap(string argName, global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.GeometricCondition> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.Api.V19.GeometricCondition, global::OblaLio.IMatingCondition>(wrappers, new global::System.Converter<global::OblaLio.Api.V19.GeometricCondition, global::OblaLio.IMatingCondition>(delegate(global::OblaLio.Api.V19.GeometricCondition wrapper)
            {
                return global::OblaLio.Api.V19.GeometricCondition.Unwrap(argName, wrapper);
            }));
        }
        
        /// <summary>
        /// List version of the same conversion; only the upcast differs from the collection
        /// overload.
        /// </summary>
        internal new static global::System.Collections.Generic.IList<global::OblaLio.IMatingCondition> Unwrap(string argName, global::System.Collections.Generic.IList<global::OblaLio.Api.V19.GeometricCondition> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.Api.V19.GeometricCondition, global::OblaLio.IMatingCondition>(((global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.GeometricCondition>)(wrappers)), new global::System.Converter<global::OblaLio.Api.V19.GeometricCondition, global::OblaLio.IMatingCondition>(delegate(global::OblaLio.Api.V19.GeometricCondition wrapper)
            {
                return global::OblaLio.Api.V19.GeometricCondition.Unwrap(argName, wrapper);
            }));
        }
        
        /// <summary>
        /// <see cref="Moniker{T}"/> to access Wrapper Object of type "GeometricCondition"
        /// </summary>
        /// <remarks>
        /// <code><para>For normal SDK user, he can only use GeometricCondition as input.</para></code>
        /// </remarks>
        public new global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.GeometricCondition> Moniker
        {
            get
            {
                // Keyed on the master subject and typed for the concrete GeometricCondition class.
                return global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.GeometricCondition>.GetMoniker(this.Subject);
            }
        }

        #pragma warning disable 1591
        /// <summary>
        /// Same subject as the public Moniker, typed for IGeometricCondition and reached only
        /// through that interface.
        /// </summary>
        global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.IGeometricCondition> global::OblaLio.Api.V19.IGeometricCondition.Moniker
        {
            get
            {
                return global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.IGeometricCondition>.GetMoniker(this.Subject);
            }
        }
        #pragma warning restore 1591
        #pragma warning disable 1591
        /// <summary>
        /// Returns the instance itself, because a master wrapper is its own master.
        /// </summary>
        global::OblaLio.Api.V19.GeometricCondition global::OblaLio.Api.V19.IGeometricCondition.Master
        {
            get
            {
                return this;
            }
        }
        #pragma warning restore 1591
        #pragma warning disable 1591
        /// <summary>
        /// Always null for a master wrapper; callers using the interface must check for it.
        /// </summary>
        global::OblaLio.Api.V19.IGeometricCondition global::OblaLio.Api.V19.IGeometricCondition.Original
        {
            get
            {
                return null;
            }
        }
        #pragma warning restore 1591

        /// <summary>
        /// Used to access the 'GeometricCondition' as an 'Occurrence' given it's <paramref name="instancePath"/>
        /// </summary>
        /// <param name="instancePath">
        /// the <see cref="Instance"/> of containing <see cref="IOccurrence"/> such as <see cref="IComponent"/>. must be of type <see cref="Instance"/>
        /// </param>
        /// <returns>
        /// <see cref="IGeometricCondition"/> given it's <paramref name="instancePath"/>
        /// </returns>
        /// <remarks>
        /// <code><![CDATA[
        /// // Scenario 1:
        /// // Direct Access
        /// GeometricCondition directGeometricCondition = ...;
        /// List<Instance> foundInstance = ...;
        /// IGeometricCondition occurrenceGeometricCondition = directGeometricCondition.GetOccurrence(foundInstance);
        /// 
        /// //use the porporties/methods availiable in IGeometricCondition class to operate the object
        /// //... = occurrenceGeometricCondition.Type;
        /// //occurrenceGeometricCondition.Name = ;
        /// 
        /// 
        /// // Scenario 2:
        /// // Indirect Access via its Moniker
        /// Moniker<GeometricCondition> monikerGeometricCondition = directGeometricCondition.Moniker;
        /// GeometricCondition accessedGeometricCondition = monikerGeometricCondition.Resolve(window.Scene);
        /// List<Instance> foundInstance = ...;
        /// IGeometricCondition occurrenceGeometricCondition = accessedGeometricCondition.GetOccurrence(foundInstance);
        /// 
        /// //use the porporties/methods availiable in IGeometricCondition class to operate the object
        /// //... = occurrenceGeometricCondition.Type;
        /// //occurrenceGeometricCondition.Name = ;
        /// ]]></code>
        ///  <para>In this example, The High Level GeometricCondition</para>
        ///  <para>refer to:</para>
        ///  <para>- <see cref="OblaLio.Api.V19.GeometricCondition"/></para>
        ///  <para>The Low Level GeometricCondition</para>
        ///  <para>refer to:</para>
        ///  <para>- <see cref="OblaLio.Api.V19.IGeometricCondition"/></para>
        ///  <para>For more information on high/low level APIs, you can refer Members List</para>
        ///  <para>and SDK Developer Guide</para>
        /// </remarks>
        public new global::OblaLio.Api.V19.IGeometricCondition GetOccurrence(global::System.Collections.Generic.IList<global::OblaLio.Api.V19.Instance> instancePath)
        {
            // Only narrows the base result; a non-geometric occurrence makes the cast throw and
            // null passes through.
            return ((global::OblaLio.Api.V19.IGeometricCondition)(base.GetOccurrence(instancePath)));
        }
        
        /// <summary>
        /// <see cref="IGeometricCondition.GetOccurrence(IList{Instance})"/>
        /// </summary>
        /// <param name="instance">
        /// the <see cref="Instance"/> of containing <see cref="IOccurrence"/> such as <see cref="IComponent"/>. must be of type <see cref="Instance"/>
        /// </param>
        public new global::OblaLio.Api.V19.IGeometricCondition GetOccurrence(global::OblaLio.Api.V19.Instance instance)
        {
            // Forwards a single Instance to the base lookup, with the same narrowing cast as the
            // path overload.
            return ((global::OblaLio.Api.V19.IGeometricCondition)(base.GetOccurrence(instance)));
        }
        
        /// <summary>
        /// <see cref="IGeometricCondition.GetOccurrence(IList{Instance})"/>
        /// </summary>
        /// <param name="companionOcc">
        /// the <see cref="IOccurrence"/> that can be queried to determine the <see cref="Instance"/> to find the <see cref="IGeometricCondition"/>. <see cref="IGeometricCondition"/> must be of type <see cref="IOccurrence"/>
        /// </param>
        public new global::OblaLio.Api.V19.IGeometricCondition GetOccurrence(global::OblaLio.Api.V19.IDocObject companionOcc)
        {
            // Forwards the companion occurrence and narrows whatever the base returns.
            return ((global::OblaLio.Api.V19.IGeometricCondition)(base.GetOccurrence(companionOcc)));
        }
        
        /// <summary>
        /// Wraps the master subject's first geometry on every read and throws if the wrapper is not
        /// an IHasShape.
        /// </summary>
        public global::OblaLio.Api.V19.IHasShape GeometricA
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<global::OblaLio.Api.V19.IHasShape>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    return ((global::OblaLio.Api.V19.IHasShape)(global::OblaLio.Api.V19.DocObjectGeneral.Wrap(this.Subject.GeometricA)));
                });
            }
        }
        
        /// <summary>
        /// Second geometry, wrapped the same way; it is read-only like GeometricA.
        /// </summary>
        public global::OblaLio.Api.V19.IHasShape GeometricB
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<global::OblaLio.Api.V19.IHasShape>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    return ((global::OblaLio.Api.V19.IHasShape)(global::OblaLio.Api.V19.DocObjectGeneral.Wrap(this.Subject.GeometricB)));
                });
            }
        }
        
        /// <summary>
        /// Reads and writes the master subject's IsReversed flag, with no copy kept in this
        /// wrapper.
        /// </summary>
        public bool IsReversed
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<bool>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    return this.Subject.IsReversed;
                });
            }
            set
            {
                global::OblaLio.Api.V19.RemoteObject.Execute(global::OblaLio.Api.V19.RemoteObject.Access.Write, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    this.Subject.IsReversed = value;
                });
            }
        }
        
        /// <summary>
        /// A read-only view of the master subject's IsValid, requested under Access.Read.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<bool>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    return this.Subject.IsValid;
                });
            }
        }
    }
    
    /// <summary>
    /// Root occurrence wrapper for mating conditions of every kind, deriving from DocObjectGeneral.
    /// It owns the dispatching Creator and one static creator per listed condition kind, and adds
    /// IsEnabled, IsSatisfied, Parent and a typed RawSubject.
    /// </summary>
    internal class MatingConditionGeneral : global::OblaLio.Api.V19.DocObjectGeneral, global::OblaLio.Api.V19.IMatingCondition
    {
        /// <summary>
        /// Each static creator is built once, when the type is initialized, and the same instance
        /// is reused for every wrapper of that kind built by the dispatcher below.
        /// </summary>
        private static readonly global::OblaLio.Api.V19.AnchorConditionGeneral.Creator anchorCreator = new global::OblaLio.Api.V19.AnchorConditionGeneral.Creator();
        private static readonly global::OblaLio.Api.V19.RigidConditionGeneral.Creator rigidCreator = new global::OblaLio.Api.V19.RigidConditionGeneral.Creator();
        private static readonly global::OblaLio.Api.V19.FrameConditionGeneral.Creator frameCreator = new global::OblaLio.Api.V19.FrameConditionGeneral.Creator();
        private static readonly global::OblaLio.Api.V19.AlignConditionGeneral.Creator alignCreator = new global::OblaLio.Api.V19.AlignConditionGeneral.Creator();
        private static readonly global::OblaLio.Api.V19.TangentConditionGeneral.Creator tangentCreator = new global::OblaLio.Api.V19.TangentConditionGeneral.Creator();
        private static readonly global::OblaLio.Api.V19.GearConditionGeneral.Creator gearCreator = new global::OblaLio.Api.V19.GearConditionGeneral.Creator();
        private static readonly global::OblaLio.Api.V19.OrientConditionGeneral.Creator orientCreator = new global::OblaLio.Api.V19.OrientConditionGeneral.Creator();
        
        /// <summary>
        /// Derived classes all reach DocObjectGeneral's constructor through this one, passing the
        /// occurrence up.
        /// </summary>
        internal MatingConditionGeneral(global::OblaLio.IMatingConditionOcc subject) : 
                base(subject)
        {
        }
        
        /// <summary>
        /// Narrows the base RawSubject to the occurrence interface without going through Unwrap,
        /// and throws if it is not one.
        /// </summary>
        internal new global::OblaLio.IMatingConditionOcc RawSubject
        {
            get
            {
                return ((global::OblaLio.IMatingConditionOcc)(base.RawSubject));
            }
        }
        
        /// <summary>
        /// Unwraps under "this" and casts to the occurrence interface, like the Subject properties
        /// of the derived classes.
        /// </summary>
        private global::OblaLio.IMatingConditionOcc Subject
        {
            get
            {
                return ((global::OblaLio.IMatingConditionOcc)(MatingConditionGeneral.Unwrap("this", this)));
            }
        }

        /// <summary>
        /// Specialized Creator for <see cref="OblaLio.IMatingConditionOcc"/>, which will create specialized wrapper
        /// depends on its property.
        /// </summary>
        [global::OblaLio.ExtensionAttribute(typeof(global::OblaLio.IMatingConditionOcc))]
        internal new class Creator : global::OblaLio.Api.V19.WrapperCreator<global::OblaLio.IEvaluation, global::OblaLio.Api.V19.IDocObject>
        {
            
            /// <summary>
            /// Dispatches on the condition's Type. For example, a Gear condition goes to
            /// gearCreator and yields a GearConditionGeneral with IsBelt. A Type outside the seven
            /// cases yields a plain MatingConditionGeneral, which GeometricConditionGeneral.Wrap
            /// and GearConditionGeneral.Wrap would then fail to cast.
            /// </summary>
            public override global::OblaLio.Api.V19.IDocObject CreateWrapper(global::OblaLio.IEvaluation subject)
            {
                // The cast throws InvalidCastException if the evaluation is not an occurrence
                // condition, before any Type is read.
                global::OblaLio.IMatingConditionOcc matingConditionOcc = ((global::OblaLio.IMatingConditionOcc)(subject));
                // Type is read through the IMatingCondition view of the occurrence and converted
                // to MatingConditionType so that it can drive the switch.
                switch (((global::OblaLio.MatingConditionType)(((global::OblaLio.IMatingCondition)(matingConditionOcc)).Type)))
                {
                    case global::OblaLio.MatingConditionType.Anchor:
                        return MatingConditionGeneral.anchorCreator.CreateWrapper(matingConditionOcc);
                    case global::OblaLio.MatingConditionType.Rigid:
                        return MatingConditionGeneral.rigidCreator.CreateWrapper(matingConditionOcc);
                    case global::OblaLio.MatingConditionType.Frame:
                        return MatingConditionGeneral.frameCreator.CreateWrapper(matingConditionOcc);
                    case global::OblaLio.MatingConditionType.Align:
                        return MatingConditionGeneral.alignCreator.CreateWrapper(matingConditionOcc);
                    case global::OblaLio.MatingConditionType.Tangent:
                        return MatingConditionGeneral.tangentCreator.CreateWrapper(matingConditionOcc);
                    case global::OblaLio.MatingConditionType.Gear:
                        return MatingConditionGeneral.gearCreator.CreateWrapper(matingConditionOcc);
                    case global::OblaLio.MatingConditionType.Orient:
                        return MatingConditionGeneral.orientCreator.CreateWrapper(matingConditionOcc);
                    // Catches every Type value not named above, so some wrapper is always returned
                    // and this switch never throws on an unlisted kind.
                    default:
                        return new global::OblaLio.Api.V19.MatingConditionGeneral(matingConditionOcc);
                }
            }
        }
        
        /// <summary>
        /// The top of every Wrap chain in this file: DocObjectGeneral.Wrap does the work, and the
        /// cast throws if its wrapper is not an IMatingCondition.
        /// </summary>
        internal new static global::OblaLio.Api.V19.IMatingCondition Wrap(global::OblaLio.IMatingCondition subject)
        {
            return ((global::OblaLio.Api.V19.IMatingCondition)(global::OblaLio.Api.V19.DocObjectGeneral.Wrap(subject)));
        }
        
        /// <summary>
        /// The converter resolves to the single-subject Wrap, so each element is cast individually.
        /// </summary>
        internal new static global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.IMatingCondition> Wrap(global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IMatingCondition>(subjects, new global::System.Converter<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IMatingCondition>(global::OblaLio.Api.V19.MatingConditionGeneral.Wrap));
        }
        
        /// <summary>
        /// The upcast lets list input share the collection conversion and cannot fail.
        /// </summary>
        internal new static global::System.Collections.Generic.IList<global::OblaLio.Api.V19.IMatingCondition> Wrap(global::System.Collections.Generic.IList<global::OblaLio.IMatingCondition> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IMatingCondition>(((global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition>)(subjects)), new global::System.Converter<global::OblaLio.IMatingCondition, global::OblaLio.Api.V19.IMatingCondition>(global::OblaLio.Api.V19.MatingConditionGeneral.Wrap));
        }
        
        /// <summary>
        /// Every Unwrap chain ends here, handing argName to DocObjectGeneral.Unwrap and casting the
        /// raw object to IMatingCondition.
        /// </summary>
        internal new static global::OblaLio.IMatingCondition Unwrap(string argName, global::OblaLio.Api.V19.IMatingCondition wrapper)
        {
            return ((global::OblaLio.IMatingCondition)(global::OblaLio.Api.V19.DocObjectGeneral.Unwrap(argName, wrapper)));
        }
        
        /// <summary>
        /// The captured argName is applied to every element, because Converter supplies only the
        /// wrapper.
        /// </summary>
        internal new static global::System.Collections.Generic.ICollection<global::OblaLio.IMatingCondition> Unwrap(string argName, global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.IMatingCondition> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.Api.V19.IMatingCondition, global::OblaLio.IMatingCondition>(wrappers, new global::System.Converter<global::OblaLio.Api.V19.IMatingCondition, global::OblaLio.IMatingCondition>(delegate(global::OblaLio.Api.V19.IMatingCondition wrapper)
            {
                return global::OblaLio.Api.V19.MatingConditionGeneral.Unwrap(argName, wrapper);
            }));
        }
        
        /// <summary>
        /// List form, differing from the collection overload only by the upcast.
        /// </summary>
        internal new static global::System.Collections.Generic.IList<global::OblaLio.IMatingCondition> Unwrap(string argName, global::System.Collections.Generic.IList<global::OblaLio.Api.V19.IMatingCondition> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray<global::OblaLio.Api.V19.IMatingCondition, global::OblaLio.IMatingCondition>(((global::System.Collections.Generic.ICollection<global::OblaLio.Api.V19.IMatingCondition>)(wrappers)), new global::System.Converter<global::OblaLio.Api.V19.IMatingCondition, global::OblaLio.IMatingCondition>(delegate(global::OblaLio.Api.V19.IMatingCondition wrapper)
            {
                return global::OblaLio.Api.V19.MatingConditionGeneral.Unwrap(argName, wrapper);
            }));
        }
        
        /// <summary>
        /// Typed for IMatingCondition and keyed on the occurrence subject; derived classes hide it
        /// with narrower monikers.
        /// </summary>
        public new global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.IMatingCondition> Moniker
        {
            get
            {
                return global::OblaLio.Api.V19.Moniker<global::OblaLio.Api.V19.IMatingCondition>.GetMoniker(this.Subject);
            }
        }
        
        /// <summary>
        /// Narrows the base original, passing null through unchanged.
        /// </summary>
        public new global::OblaLio.Api.V19.IMatingCondition Original
        {
            get
            {
                return ((global::OblaLio.Api.V19.IMatingCondition)(base.Original));
            }
        }
        
        /// <summary>
        /// Casts the base master to MatingCondition; the derived classes narrow it further to their
        /// own master classes.
        /// </summary>
        public new global::OblaLio.Api.V19.MatingCondition Master
        {
            get
            {
                return ((global::OblaLio.Api.V19.MatingCondition)(base.Master));
            }
        }
        
        /// <summary>
        /// Forwards the instance path to DocObjectGeneral and narrows the result to
        /// IMatingCondition.
        /// </summary>
        public new global::OblaLio.Api.V19.IMatingCondition GetOccurrence(global::System.Collections.Generic.IList<global::OblaLio.Api.V19.Instance> instancePath)
        {
            return ((global::OblaLio.Api.V19.IMatingCondition)(base.GetOccurrence(instancePath)));
        }
        
        /// <summary>
        /// Single-instance form of the lookup, with the same narrowing cast.
        /// </summary>
        public new global::OblaLio.Api.V19.IMatingCondition GetOccurrence(global::OblaLio.Api.V19.Instance instance)
        {
            return ((global::OblaLio.Api.V19.IMatingCondition)(base.GetOccurrence(instance)));
        }
        
        /// <summary>
        /// Companion-occurrence form, with the same narrowing cast.
        /// </summary>
        public new global::OblaLio.Api.V19.IMatingCondition GetOccurrence(global::OblaLio.Api.V19.IDocObject companionOcc)
        {
            return ((global::OblaLio.Api.V19.IMatingCondition)(base.GetOccurrence(companionOcc)));
        }
        
        /// <summary>
        /// Narrows the base parent to IPart; a parent of any other type makes the cast throw.
        /// </summary>
        public new global::OblaLio.Api.V19.IPart Parent
        {
            get
            {
                return ((global::OblaLio.Api.V19.IPart)(base.Parent));
            }
        }
        
        /// <summary>
        /// Passes the occurrence's IsEnabled through in both directions, reading under Access.Read
        /// and writing under Access.Write.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<bool>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    return this.Subject.IsEnabled;
                });
            }
            set
            {
                global::OblaLio.Api.V19.RemoteObject.Execute(global::OblaLio.Api.V19.RemoteObject.Access.Write, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    this.Subject.IsEnabled = value;
                });
            }
        }
        
        /// <summary>
        /// Read-only, with no setter; it returns the occurrence's IsSatisfied at the time of the
        /// read.
        /// </summary>
        public bool IsSatisfied
        {
            get
            {
                return global::OblaLio.Api.V19.RemoteObject.Result<bool>(global::OblaLio.Api.V19.RemoteObject.Access.Read, global::OblaLio.Api.V19.RemoteObject.UseThread.Any, delegate()
                {
                    return this.Subject.IsSatisfied;
                });
            }
        }
    }
}
#pragma warning restore 1591
