/*
 * Keeps a registry of nodes by pairing two tables: NodeTypes records which kind each object is,
 * and a UIDTranslator maps each object to a pointer. Each Add method rejects null, records the
 * kind and then returns the pointer the translator gives back. Removals, swaps and failed pointer
 * updates change both tables, so an object leaves both together. Type queries and function-set
 * lookups are passed unchanged to NodeTypes, which lets the ThrowIfNot guards use this container
 * as their ITypeEnquiry.
 */
using System;

namespace DraveVia
{
    /// <summary>
    /// Implements ITranslator by calling the translator and ITypeEnquiry by calling NodeTypes; it
    /// keeps no state of its own beyond those two objects.
    /// </summary>
    internal class NodesContainer : ITranslator, ITypeEnquiry
    {
        #region Accessors

        private UIDTranslator Translator {get; set; }
        private NodeTypes Types {get; set;}
        #endregion

        #region Constructors

        /// <summary>
        /// The six function sets go straight to NodeTypes, where each one is shared by every object
        /// later registered under its kind; a null set would make every `is` test for that kind
        /// come out false.
        /// </summary>
        internal NodesContainer(GeometryFunctions geometryFunctions,
                             DimensionFunctions dimensionFunctions,
                               RadiusFunctions radiusFunctions,
                             ParameterFunctions parameterFunctions,
                             VariableFunctions variableFunctions,
                             EquationFunctions equationFunctions)
        {
            this.Translator = new UIDTranslator();

            this.Types = new NodeTypes(
                                        geometryFunctions,
                                        dimensionFunctions,
                                        radiusFunctions,
                                        parameterFunctions,
                                        variableFunctions,
                                        equationFunctions);
        }
        #endregion

        #region Methods

        /// <summary>
        /// The kind is recorded before the translator runs, so a null or already registered object
        /// throws before any pointer is made and a rejected call leaves both tables unchanged.
        /// </summary>
        internal System.IntPtr AddGeometry(object obj)
        {
            ThrowIf.Null(obj);

            this.Types.AddGeometry(obj);

            return this.Translator.AddObject(obj);
        }

        internal System.IntPtr AddDimension(object obj)
        {
            ThrowIf.Null(obj);
            this.Types.AddDimension(obj);

            return this.Translator.AddObject(obj);
        }

        internal System.IntPtr AddRadius(object obj)
        {
            ThrowIf.Null(obj);
            this.Types.AddRadius(obj);

            return this.Translator.AddObject(obj);
        }

        internal System.IntPtr AddParameter(object obj)
        {
            ThrowIf.Null(obj);
            this.Types.AddParameter(obj);

            return this.Translator.AddObject(obj);
        }

        internal System.IntPtr AddVariable(object obj)
        {
            ThrowIf.Null(obj);
            this.Types.AddVariable(obj);

            return this.Translator.AddObject(obj);
        }

        internal System.IntPtr AddEquation(object obj)
        {
            ThrowIf.Null(obj);
            this.Types.AddEquation(obj);

            return this.Translator.AddObject(obj);
        }

        internal System.IntPtr AddCoefficient(object obj)
        {
            ThrowIf.Null(obj);
            this.Types.AddCoefficient(obj);

            return this.Translator.AddObject(obj);
        }

        /// <summary>
        /// Drops the object's kind, then finds its pointer through the translator and drops that
        /// mapping. Removing a kind that was never registered does nothing, since Dictionary.Remove
        /// returns false for a missing key.
        /// </summary>
        internal void Remove(object obj)
        {
            this.Types.Remove(obj);
            this.Translator.Remove(this.Translator.PointerOf(obj));
        }

        /// <summary>
        /// The pointer is turned back into its object before the translator entry is removed,
        /// because the type table is keyed by object and not by pointer.
        /// </summary>
        internal void Remove(nint ptr)
        {
            this.Types.Remove(this.ObjectOf(ptr));
            this.Translator.Remove(ptr);
        }

        public IntPtr PointerOf(object obj)
        {
            return this.Translator.PointerOf(obj);
        }

        public Object ObjectOf(nint pointer)
        {
            return this.Translator.ObjectOf(pointer);
        }

        /// <summary>
        /// The object is fetched under uid before UpdatePtr runs, so it is still at hand to drop
        /// from the type table when UpdatePtr returns false. On true the kind entry stays as it is,
        /// since it is keyed by object and not by pointer.
        /// </summary>
        internal Boolean UpdateObjectAfterAdd (
            nint ptr, nint uid, UIDTranslator.ChangePtrDelegate changePointer, Container ds)
        {
            var obj = this.ObjectOf(uid);

            var updated = this.Translator.UpdatePtr(ptr, uid, changePointer, ds);

            if(!updated)
            {
                Types.Remove(obj);
            }

            return updated;
        }

        /// <summary>
        /// These getters pass through to NodeTypes, which returns a default set for null and
        /// returns null for a registered object whose kind does not fit the requested group.
        /// </summary>
        internal TypeFunctions TypeFunctions(object obj)
        {
            return Types.TypeFunctions(obj);
        }
        
        internal GeometryParameterFunctions GeometryParameterFunctions(object obj)
        {
            return Types.GeometryParameterFunctions(obj);
        }

        internal IVariableParameterFunctions VariableParameterFunctions(object obj)
        {
            return Types.VariableParameterFunctions(obj);
        }

        internal DimensionRadiusFunctions DimensionRadiusFunctions(object obj)
        {
            return Types.DimensionRadiusFunctions(obj);
        }

        internal IDimensionRadiusEquationFunctions DimensionRadiusEquationFunctions(object obj)
        {
            return Types.DimensionRadiusEquationFunctions(obj);
        }

        /// <summary>
        /// The type queries all pass through to NodeTypes and, like it, count null as a match.
        /// </summary>
        public bool IsNodeOrNull(object obj)
        {
            return Types.IsNodeOrNull(obj);
        }

        public bool IsGeometryOrParameterOrNull(object obj)
        {
            return this.Types.IsGeometryOrParameterOrNull(obj);
        }

        public bool IsParameterOrVariableOrNull(object obj)
        {
            return this.Types.IsParameterOrVariableOrNull(obj);
        }

        public bool IsDimensionOrRadiusOrNull(object obj)
        {
            return this.Types.IsDimensionOrRadiusOrNull(obj);
        }

        public bool IsDimensionOrRadiusOrEquationOrNull(object obj)
        {
            return this.Types.IsDimensionOrRadiusOrEquationOrNull(obj);
        }

        public bool IsGeometryOrNull(object obj)
        {
            return this.Types.IsGeometryOrNull(obj);
        }

        public bool IsDimensionOrNull(object obj)
        {
            return this.Types.IsDimensionOrNull(obj);
        }

        public bool IsRadiusOrNull(object obj)
        {
            return this.Types.IsRadiusOrNull(obj);
        }

        public bool IsParameterOrNull(object obj)
        {
            return this.Types.IsParameterOrNull(obj);
        }

        public bool IsVariableOrNull(object obj)
        {
            return this.Types.IsVariableOrNull(obj);
        }

        public bool IsEquationOrNull(object obj)
        {
            return this.Types.IsEquationOrNull(obj);
        }

        public bool TypesAreIdenticalOrNull(object obj1, object obj2)
        {
            return this.Types.TypesAreIdenticalOrNull(obj1, obj2);
        }

        /// <summary>
        /// The type entry moves first. NodeTypes throws when old_object is unknown or new_object is
        /// already registered, so a failed swap stops before the translator is changed.
        /// </summary>
        internal void SwapReferences(object old_object, object new_object)
        {
            this.Types.SwapReferences(old_object, new_object);
            this.Translator.SwapUIDReference(old_object, new_object);
        }

        #endregion
    }
}
