/*
 * Defines the per-kind sets of delegates that carry out operations on nodes, and the NodeTypes
 * table that maps each registered object to its set. The class hierarchy and the marker interfaces
 * encode which kinds share which operations. Geometry and parameter share AddD and Fix, and
 * dimension and radius share AddV. Parameter and variable form one interface group, and dimension,
 * radius and equation form another. NodeTypes answers kind questions by testing the stored set
 * with `is` against these classes and interfaces. It hands the set back cast to the needed group,
 * so callers can invoke its delegates with a Container and a pointer.
 */
using System;

namespace DraveVia
{
    #region Functions for Attributes.

    /// <summary>
    /// Operations receive the Container and the node's pointer on each call rather than holding
    /// them, so one set instance can be shared by all nodes of a kind.
    /// </summary>
    internal delegate void EraseDelegate(Container ds, nint ptr);

    internal delegate void SetLabelDelegate(Container ds, nint ptr, string label);

    /// <summary>
    /// Base set holding the two operations every kind has. NodeTypes.TypeFunctions returns it for
    /// any registered object and returns the geometry set for null.
    /// </summary>
    internal class TypeFunctions
    {
        #region Accessors

        /// <summary>
        /// Only the constructor assigns these, so a set's delegates stay fixed for every node that
        /// shares the set.
        /// </summary>
        public EraseDelegate Erase {get; private set;}
        public SetLabelDelegate SetLabel {get; private set;}

        #endregion

        #region Constructors

        public TypeFunctions(EraseDelegate eraseDelegate,
                             SetLabelDelegate setLabelDelegate)
        {
            this.Erase = eraseDelegate;
            this.SetLabel = setLabelDelegate;
        }

        #endregion
    }

    /// <summary>
    /// Carried only by GeometryParameterFunctions; unlike the erase and label delegates it returns
    /// an nint.
    /// </summary>
    internal delegate nint AddDDelegate(
                                         Container ds, nint dn,
                                         nint ptr1, nint ptr2 );

    internal delegate void FixDelegate(Container ds, nint ptr);

    /// <summary>
    /// Common base of GeometryFunctions and ParameterFunctions, so the `is
    /// GeometryParameterFunctions` test in NodeTypes matches both of those kinds.
    /// </summary>
    internal class GeometryParameterFunctions : TypeFunctions
    {
        #region Methods
        
        public AddDDelegate AddD {get; private set;}
        public FixDelegate Fix {get; private set;}

        #endregion

        #region Constructors

        internal GeometryParameterFunctions(EraseDelegate eraseDelegate,
                                            SetLabelDelegate setLabelDelegate,
                                            AddDDelegate addDDelegate,
                                            FixDelegate fixDelegate)
            : base(eraseDelegate, setLabelDelegate)
        {
            this.Fix = fixDelegate;
            this.AddD = addDDelegate;
        }

        #endregion
    }

    /// <summary>
    /// Adds nothing to its base. The separate class lets NodeTypes tell geometry from parameter
    /// with `is` and GetType, which it could not do if both kinds shared one class.
    /// </summary>
    internal class GeometryFunctions : GeometryParameterFunctions
    {
        #region Constructors
        
        internal GeometryFunctions(EraseDelegate eraseDelegate,
                                   SetLabelDelegate setLabelDelegate,
                                   AddDDelegate addDDelegate,
                                   FixDelegate fixDelegate)
            : base(eraseDelegate, setLabelDelegate, addDDelegate, fixDelegate)
        {}

        #endregion
    }

    /// <summary>
    /// Both a GeometryParameterFunctions and an IVariableParameterFunctions, so a parameter passes
    /// the geometry-or-parameter check and the parameter-or-variable check alike.
    /// </summary>
    internal class ParameterFunctions : GeometryParameterFunctions,
                                                    IVariableParameterFunctions
    {
        #region Constructors
        
        internal ParameterFunctions(EraseDelegate eraseDelegate,
                                    SetLabelDelegate setLabelDelegate,
                                    AddDDelegate addDDelegate,
                                    FixDelegate fixDelegate)
            : base(eraseDelegate, setLabelDelegate, addDDelegate, fixDelegate)
        {}

        #endregion
    }

    /// <summary>
    /// Has only the base erase and label operations; the interface puts it in the
    /// parameter-or-variable group without giving it AddD or Fix.
    /// </summary>
    internal class VariableFunctions : TypeFunctions, IVariableParameterFunctions
    {
        #region Constructors
        
        internal VariableFunctions(EraseDelegate eraseDelegate,
                                   SetLabelDelegate setLabelDelegate)
            : base(eraseDelegate, setLabelDelegate)
        {}

        #endregion
    }

    /// <summary>
    /// A separate subclass, so NodeTypes can tell dimension from radius while both still pass the
    /// DimensionRadiusFunctions check.
    /// </summary>
    internal class DimensionFunctions : DimensionRadiusFunctions
    {
        #region Constructors
        
        private DimensionFunctions(EraseDelegate eraseDelegate,
                                   SetLabelDelegate setLabelDelegate,
                                  AddVDelegate addVDelegate)
            : base(eraseDelegate, setLabelDelegate, addVDelegate)
        {}

        #endregion
    }

    /// <summary>
    /// Counterpart of DimensionFunctions; the two differ only in runtime class, which is what
    /// IsRadiusOrNull and TypesAreIdenticalOrNull test.
    /// </summary>
    internal class RadiusFunctions : DimensionRadiusFunctions
    {
        #region Constructors
        
        private RadiusFunctions(EraseDelegate eraseDelegate,
                                SetLabelDelegate setLabelDelegate,
                                AddVDelegate addVDelegate)
            : base(eraseDelegate, setLabelDelegate, addVDelegate)
        {}

        #endregion
    }

    /// <summary>
    /// Implements IDimensionRadiusEquationFunctions directly rather than through
    /// DimensionRadiusFunctions. An equation therefore joins the dimension-radius-equation group
    /// but not the dimension-or-radius group, and it has no AddV.
    /// </summary>
    internal class EquationFunctions : TypeFunctions, IDimensionRadiusEquationFunctions
    {
        #region Constructors
        
        private EquationFunctions(
            EraseDelegate eraseDelegate, SetLabelDelegate setLabelDelegate)
            : base(eraseDelegate, setLabelDelegate)
        {}

        #endregion
    }

    /// <summary>
    /// Only DimensionRadiusFunctions carries this delegate, so it reaches dimension and radius
    /// nodes but not equations.
    /// </summary>
    internal delegate nint AddVDelegate(Container ds, nint av, nint constraint);

    /// <summary>
    /// The protected constructor means instances come only through subclasses. Because this class
    /// implements the three-kind interface, every dimension and radius set also passes
    /// IsDimensionOrRadiusOrEquationOrNull.
    /// </summary>
    internal class DimensionRadiusFunctions : TypeFunctions, IDimensionRadiusEquationFunctions
    {
        public AddVDelegate AddV {get; private set;}

        #region Constructors
        
        protected DimensionRadiusFunctions( EraseDelegate eraseDelegate,
                                            SetLabelDelegate setLabelDelegate,
                                            AddVDelegate addVDelegate)
            : base(eraseDelegate, setLabelDelegate)
        {
            this.AddV = addVDelegate;
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// An object's kind is nothing but the set it maps to in Functions, so every query and getter
    /// below is a lookup in that one dictionary.
    /// </summary>
    internal class NodeTypes : ITypeEnquiry
    {
        #region Accessors

        /// <summary>
        /// Keys compare by the default equality of Object, so a type that overrides Equals is
        /// matched by value. A key can appear only once, because DCMDictionary.TryAdd throws on a
        /// second add.
        /// </summary>
        private DCMDictionary<Object, TypeFunctions> Functions {get; set;}

        /// <summary>
        /// Every object registered under a kind maps to the one instance stored here, and the
        /// getters also return these instances for null.
        /// </summary>
        private GeometryFunctions         GeometryFunctions {get; set;}
        private DimensionFunctions       DimensionFunctions {get; set;}
        private RadiusFunctions           RadiusFunctions {get; set;}
        private ParameterFunctions       ParameterFunctions {get; set;}
        private VariableFunctions         VariableFunctions {get; set;}
        private EquationFunctions         EquationFunctions {get; set;}

        #endregion

        internal NodeTypes(GeometryFunctions geometryFunctions,
                          DimensionFunctions dimensionFunctions,
                            RadiusFunctions radiusFunctions,
                          ParameterFunctions parameterFunctions,
                          VariableFunctions variableFunctions,
                          EquationFunctions equationFunctions)
        {
            this.Functions = new DCMDictionary<Object, TypeFunctions>();

            this.GeometryFunctions         = geometryFunctions;
            this.DimensionFunctions        = dimensionFunctions;
            this.RadiusFunctions           = radiusFunctions;
            this.ParameterFunctions        = parameterFunctions;
            this.VariableFunctions         = variableFunctions;
            this.EquationFunctions         = equationFunctions;
        }

        #region Methods

        #region Adding Nodes

        /// <summary>
        /// Each Add throws DuplicateNodeRALTARIOException if the object is already registered under any
        /// kind.
        /// </summary>
        internal void AddGeometry(object obj)
        {
            // The stored value is the shared instance, so two geometries map to the same object
            // and TypesAreIdenticalOrNull sees equal runtime types for them.
            this.Functions.TryAdd(obj, this.GeometryFunctions);
        }

        internal void AddDimension(object obj)
        {
            Functions.TryAdd(obj, this.DimensionFunctions);
        }

        internal void AddRadius(object obj)
        {
            Functions.TryAdd(obj, this.RadiusFunctions);
        }

        internal void AddParameter(object obj)
        {
            Functions.TryAdd(obj, this.ParameterFunctions);
        }

        internal void AddVariable(object obj)
        {
            Functions.TryAdd(obj, this.VariableFunctions);
        }

        internal void AddEquation(object obj)
        {
            Functions.TryAdd(obj, this.EquationFunctions);
        }

        internal void AddCoefficient(object obj)
        {
        }

        #endregion

        #region Removing Nodes

        /// <summary>
        /// Reading old_obj through the indexer throws KeyNotFoundException if it is unregistered.
        /// The new key is added before the old one is removed. If new_obj is already registered,
        /// which includes new_obj being old_obj, the DuplicateNode exception leaves old_obj's entry
        /// in place.
        /// </summary>
        internal void SwapReferences(object old_obj, object new_obj)
        {
            var functions = this.Functions[old_obj];

            this.Functions.TryAdd(new_obj, functions);
            this.Functions.Remove(old_obj);
        }

        /// <summary>
        /// Removing an unregistered or already removed object does nothing, while a null key makes
        /// Dictionary.Remove throw ArgumentNullException.
        /// </summary>
        internal void Remove(object obj)
        {
            this.Functions.Remove(obj);
        }

        #endregion

        #region Querying Node Type

        /// <summary>
        /// True for null or for a registered object of any kind.
        /// </summary>
        public bool IsNodeOrNull(object obj)
        {
            return obj == null || this.ObjectIsValid(obj);
        }

        public bool IsGeometryOrParameterOrNull(object obj)
        {
            return (obj == null || this.IsGeometryOrParameter(obj));
        }

        /// <summary>
        /// ObjectIsValid runs first so the indexer is never reached for an unregistered object,
        /// where it would throw KeyNotFoundException. The `is` test then matches the geometry and
        /// parameter sets through their common base.
        /// </summary>
        internal bool IsGeometryOrParameter(object obj)
        {
            return (this.ObjectIsValid(obj) &&
                    this.Functions[obj] is GeometryParameterFunctions);
        }

        public bool IsParameterOrVariableOrNull(object obj)
        {
            return (obj == null || this.IsParameterOrVariable(obj));
        }

        /// <summary>
        /// Matches the parameter and variable sets, the two classes that implement
        /// IVariableParameterFunctions.
        /// </summary>
        internal bool IsParameterOrVariable(object obj)
        {
            return (this.ObjectIsValid(obj) &&
                    this.Functions[obj] is IVariableParameterFunctions);
        }

        public bool IsDimensionOrRadiusOrNull(object obj)
        {
            return (obj == null || this.IsDimensionOrRadius(obj));
        }

        /// <summary>
        /// An equation set fails here because EquationFunctions does not derive from
        /// DimensionRadiusFunctions.
        /// </summary>
        internal bool IsDimensionOrRadius(object obj)
        {
            return (this.ObjectIsValid(obj) &&
                    this.Functions[obj] is DimensionRadiusFunctions);
        }

        /// <summary>
        /// Matches dimension, radius and equation sets, since both DimensionRadiusFunctions and
        /// EquationFunctions implement the interface.
        /// </summary>
        public bool IsDimensionOrRadiusOrEquationOrNull(object obj)
        {
            return (obj == null ||
                   (this.ObjectIsValid(obj) &&
                    this.Functions[obj] is IDimensionRadiusEquationFunctions));
        }

        /// <summary>
        /// The single-kind checks test the concrete class. For example, a parameter object fails
        /// IsGeometryOrNull even though it passes IsGeometryOrParameterOrNull.
        /// </summary>
        public bool IsGeometryOrNull(object obj)
        {
            return (obj == null ||
                   (this.ObjectIsValid(obj) && this.Functions[obj] is GeometryFunctions));
        }

        public bool IsDimensionOrNull(object obj)
        {
            return (obj == null ||
                   (this.ObjectIsValid(obj) && this.Functions[obj] is DimensionFunctions));
        }

        public bool IsRadiusOrNull(object obj)
        {
            return (obj == null ||
                   (this.ObjectIsValid(obj) && this.Functions[obj] is RadiusFunctions));
        }

        public bool IsParameterOrNull(object obj)
        {
            return (obj == null ||
                   (this.ObjectIsValid(obj) && this.Functions[obj] is ParameterFunctions));
        }

        public bool IsVariableOrNull(object obj)
        {
            return (obj == null ||
                   (this.ObjectIsValid(obj) && this.Functions[obj] is VariableFunctions));
        }

        public bool IsEquationOrNull(object obj)
        {
            return (obj == null ||
                   (this.ObjectIsValid(obj) && this.Functions[obj] is EquationFunctions));
        }

        /// <summary>
        /// The null test comes first because ContainsKey throws ArgumentNullException for a null
        /// key.
        /// </summary>
        private bool ObjectIsValid(object obj)
        {
            return (obj != null && this.Functions.ContainsKey(obj));
        }

        /// <summary>
        /// Compares the exact runtime classes of the two sets, not their groups. A geometry and a
        /// parameter give GeometryFunctions against ParameterFunctions and so false. Two radii give
        /// RadiusFunctions twice and so true. An unregistered non-null argument gives false.
        /// </summary>
        public bool TypesAreIdenticalOrNull(object obj1, object obj2)
        {
            if(obj1 == null || obj2 == null) return true;

            if(!this.ObjectIsValid(obj1)) return false;
            if(!this.ObjectIsValid(obj2)) return false;

            if(this.Functions[obj1].GetType() != this.Functions[obj2].GetType())
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Retrieving Type Functions

        /// <summary>
        /// Null yields the geometry set as a default, while a non-null object that is not
        /// registered makes the indexer throw KeyNotFoundException.
        /// </summary>
        internal TypeFunctions TypeFunctions(object obj)
        {
            if(obj == null) return this.GeometryFunctions;
            else return this.Functions[obj];
        }

        /// <summary>
        /// The `as` cast returns null for a registered object of another kind, such as a variable,
        /// rather than throwing, so a null result means the kind does not fit.
        /// </summary>
        internal GeometryParameterFunctions GeometryParameterFunctions(object obj)
        {
            if(obj == null) return this.GeometryFunctions;
            else return this.Functions[obj] as GeometryParameterFunctions;
        }

        /// <summary>
        /// Null yields the parameter set, the one default in these getters that is not the geometry
        /// or dimension set.
        /// </summary>
        internal IVariableParameterFunctions VariableParameterFunctions(object obj)
        {
            if(obj == null) return this.ParameterFunctions;
            else return this.Functions[obj] as IVariableParameterFunctions;
        }

        internal DimensionRadiusFunctions DimensionRadiusFunctions(object obj)
        {
            if(obj == null) return this.DimensionFunctions;
            else return this.Functions[obj] as DimensionRadiusFunctions;
        }

        /// <summary>
        /// Null yields the dimension set, which fits because DimensionFunctions implements the
        /// interface through DimensionRadiusFunctions.
        /// </summary>
        internal IDimensionRadiusEquationFunctions DimensionRadiusEquationFunctions(object obj)
        {
            if(obj == null) return this.DimensionFunctions;
            else return this.Functions[obj] as IDimensionRadiusEquationFunctions;
        }

        #endregion

        #endregion
    }
}
