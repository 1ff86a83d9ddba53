/*
 * Declares three COM interfaces that let managed code read attribute objects, walk attribute
 * collections and step through selection-set enumerators held by a COM server. ICMAttribute and
 * ICMAttributeColl are dual interfaces, callable through their vtables or late-bound through
 * IDispatch by the DispIds given. ICMEnumSelectionSets is IUnknown-only and reached by vtable slot
 * alone. In all three, member declaration order fixes the vtable layout, so members must not be
 * reordered, inserted or removed. Collections hand back ICMAttribute objects, and the enumerator
 * hands back ICMSelectionSet objects and clones of itself.
 */
namespace Melmedex.Common.Interop {
    namespace WBConfigMgr {
        /// <summary>
        /// Every property here has only a getter, so this interface can only read an attribute. Its
        /// DispIds skip 4, 5, 7, 8, 14 and 20 to 30, so each number must be kept exactly as written
        /// rather than renumbered.
        /// </summary>
        [System.Runtime.InteropServices.GuidAttribute("5080a96a-2fc1-44de-8b42-7b495d93321f")]
        [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        [System.Runtime.InteropServices.ComImportAttribute()]
        public interface ICMAttribute {
            /// <summary>
            /// The name arrives as a BSTR converted to a managed string. Being get-only, it cannot
            /// be renamed through this interface.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            string Name {
                [System.Runtime.InteropServices.DispIdAttribute(1)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// Returned as a VARIANT unwrapped into object, so its runtime type depends on what the
            /// attribute holds. The typed getters below return fixed types instead.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            object Value {
                [System.Runtime.InteropServices.DispIdAttribute(2)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// Exposes the attribute's kind as an eAttributeType value, which a caller can inspect
            /// before choosing among the typed getters.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            Melmedex.Common.Interop.DSPartMgrTypes.eAttributeType Type {
                [System.Runtime.InteropServices.DispIdAttribute(3)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// The id is returned as an unsigned 32-bit value, so it cannot be negative.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            uint TopoId {
                [System.Runtime.InteropServices.DispIdAttribute(6)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// XML returns an IDispatch object, while XMLString at DispId 19 returns text, so
            /// callers choose between an object to navigate and a plain string.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            object XML {
                [System.Runtime.InteropServices.DispIdAttribute(9)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// Returns a double directly with no VARIANT unwrapping, unlike Value.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            double Double {
                [System.Runtime.InteropServices.DispIdAttribute(10)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            [System.Runtime.InteropServices.DispIdAttribute(11)]
            int Integer {
                [System.Runtime.InteropServices.DispIdAttribute(11)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// Declared as int, not bool, so the server's raw integer reaches the caller unchanged.
            /// Test it against zero rather than against one particular true value.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            int Boolean {
                [System.Runtime.InteropServices.DispIdAttribute(12)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            [System.Runtime.InteropServices.DispIdAttribute(13)]
            string String {
                [System.Runtime.InteropServices.DispIdAttribute(13)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// Also an int rather than a bool, so the same test against zero applies.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            int IsPersistent {
                [System.Runtime.InteropServices.DispIdAttribute(15)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// UINTColl, DoubleColl and BSTRColl return typed interface pointers marshaled as
            /// Interface, so no cast from object is needed.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl UINTColl {
                [System.Runtime.InteropServices.DispIdAttribute(16)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            [System.Runtime.InteropServices.DispIdAttribute(17)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl DoubleColl {
                [System.Runtime.InteropServices.DispIdAttribute(17)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            [System.Runtime.InteropServices.DispIdAttribute(18)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl BSTRColl {
                [System.Runtime.InteropServices.DispIdAttribute(18)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            [System.Runtime.InteropServices.DispIdAttribute(19)]
            string XMLString {
                [System.Runtime.InteropServices.DispIdAttribute(19)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
            
            /// <summary>
            /// Returns three uints through out parameters instead of a retval. A C# caller must
            /// supply a variable for each one.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            void GetReferenceData(out uint pAsmId, out uint pPartId, out uint refValue);

            /// <summary>
            /// The reference comes back as a typed IAnsReference interface pointer at DispId 32,
            /// next to GetReferenceData at 31.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsReference Reference {
                [System.Runtime.InteropServices.DispIdAttribute(32)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        }
        
        /// <summary>
        /// Deriving from IEnumerable lets foreach run over the collection through the DispId -4
        /// member below.
        /// </summary>
        [System.Runtime.InteropServices.GuidAttribute("14d4a228-beb3-46d3-944a-fdfbd325ac42")]
        [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        [System.Runtime.InteropServices.ComImportAttribute()]
        public interface ICMAttributeColl : System.Collections.IEnumerable {
            /// <summary>
            /// The count is a uint, so it can never be negative.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            uint Count {
                [System.Runtime.InteropServices.DispIdAttribute(1)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
            
            /// <summary>
            /// DispId 0 is DISPID_VALUE, the default member, which is why this is exposed as the C#
            /// indexer. The index is a uint, so negative values cannot be passed.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            ICMAttribute this[[System.Runtime.InteropServices.InAttribute()] uint lNum] {
                [System.Runtime.InteropServices.DispIdAttribute(0)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// DispId -4 is DISPID_NEWENUM. EnumeratorToEnumVariantMarshaler turns the server's
            /// IEnumVARIANT into a managed IEnumerator, and new hides the inherited IEnumerable
            /// member with this COM-marshaled one.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(-4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            new System.Collections.IEnumerator GetEnumerator();
            
            /// <summary>
            /// The attribute is passed as a typed interface pointer, so the object must implement
            /// ICMAttribute.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMAttribute piAttrib);
            
            /// <summary>
            /// Removal is keyed by the attribute object, not by index, so the caller needs a
            /// reference to the attribute itself.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMAttribute piAttrib);

            /// <summary>
            /// Has no parameters or result, so a failure appears only as an exception.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            void Clear();
        }
        
        /// <summary>
        /// InterfaceIsIUnknown means there is no IDispatch, so the DispIds below are never used for
        /// calls. Only the declaration order Next, Skip, Reset, Clone selects vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.GuidAttribute("afb8b63e-53c1-4535-bf0a-6db1ff02c942")]
        [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
        [System.Runtime.InteropServices.ComImportAttribute()]
        public interface ICMEnumSelectionSets {
            /// <summary>
            /// Follows the usual COM enumerator shape: ulNum asks for a count, and pcFetched
            /// reports how many came back. Check pcFetched before using pdVals, since only one
            /// selection-set pointer is returned through this signature.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out ICMSelectionSet pdVals, out uint pcFetched);
            
            /// <summary>
            /// Advances the enumerator by ulNum positions without returning any items.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
            
            /// <summary>
            /// Returns the enumerator to its starting position, so a later Next begins again from
            /// the first selection set.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            void Reset();
            
            /// <summary>
            /// Returns a second enumerator through an out parameter. Under the COM enumerator
            /// convention, the clone and the original can then advance separately.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out ICMEnumSelectionSets ppEnumSels);
        }
    }
}
