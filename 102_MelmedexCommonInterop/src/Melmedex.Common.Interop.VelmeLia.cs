/*
 * Declares runtime-callable wrapper classes for COM objects, each bound to a class id by its Guid
 * and exposing one interface: collections of body meshes, elements and exterior faces, a single
 * element, a single exterior face and an attribute. Every member is virtual extern with
 * InternalCall, so there is no managed body and the runtime forwards each call to the underlying
 * COM object, identified by its DispId. The collections share Count, get_Item, Add and Clear, and
 * the element and face collections add New. Elements and faces reach their nodes through Nodes,
 * and elements reach attributes by id, by description or through Attributes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop
{
    namespace VelmeLia
    {
        /// <summary>
        /// Creating this class with new asks COM to make the object registered under this Guid.
        /// TypeLibType 2 is the FCanCreate flag and ClassInterface 0 is ClassInterfaceType.None, so
        /// no class interface is built and callers work through IBodyMeshCollection.
        /// </summary>
        [Guid("29CAC45E-36E5-4737-A840-EA4C10786720")]
        [ComImport()]
        [TypeLibType((short)2)]
        [ClassInterface((short)0)]
        public class _BodyMeshCollectionClass : IBodyMeshCollection
        {
            /// <summary>
            /// The DispId sits on both the property and its getter so late-bound and early-bound
            /// callers reach the same dispatch id 1.
            /// </summary>
            [DispId(1)]
            public virtual extern int Count
            {
                [DispId(1)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
            }
            /// <summary>
            /// Items are fetched through an explicit get_Item method rather than a C# indexer, and
            /// the result crosses as a COM interface pointer surfaced as IBodyMesh.
            /// </summary>
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IBodyMesh get_Item([In] int lNum);
            /// <summary>
            /// The mesh is marshaled in only, as an interface pointer, so nothing is copied back to
            /// the caller's reference.
            /// </summary>
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Add([MarshalAs(UnmanagedType.Interface), In] IBodyMesh piMesh);
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Clear();
        }

        /// <summary>
        /// Uses the same creation, class interface and forwarding rules as the mesh collection
        /// above, for one element.
        /// </summary>
        [Guid("2a703cc1-5610-4592-8ed3-92a63bce23f1")]
        [TypeLibType((short)2)]
        [ClassInterface((short)0)]
        [ComImport()]
        public class _ElementClass : IElement
        {
            [DispId(1)]
            public virtual extern int NumNodes
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(1)]
                get;
            }

            [DispId(2)]
            public virtual extern int TopologyType
            {
                [DispId(2)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
            }

            [DispId(3)]
            public virtual extern int TopologyId
            {
                [DispId(3)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
            }

            /// <summary>
            /// Returns two ints through out parameters in one call, next to the separate
            /// TopologyType and TopologyId getters at dispatch ids 2 and 3; the caller must supply
            /// both variables.
            /// </summary>
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void GetTopologyId(
                out int peType,
                out int piId);

            /// <summary>
            /// Id is read-write; the In on the setter value marks it as sent to the object only.
            /// </summary>
            [DispId(5)]
            public virtual extern int Id
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(5)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(5)]
                [param: In]
                set;
            }

            /// <summary>
            /// Mesh is typed object but marshaled as IDispatch, so any value set must expose
            /// IDispatch and the getter's result has to be cast by the caller to the interface it
            /// expects.
            /// </summary>
            [DispId(6)]
            public virtual extern object Mesh
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(6)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(6)]
                [param: In]
                [param: MarshalAs(UnmanagedType.IDispatch)]
                set;
            }

            /// <summary>
            /// set_Attribute and get_Attribute share dispatch id 7, so they act as the put and get
            /// halves of one member keyed by the integer id.
            /// </summary>
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void set_Attribute(
                [In] int id,
                [MarshalAs(UnmanagedType.Interface), In] IAttribute piAttribute);

            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IAttribute get_Attribute([In] int id);

            /// <summary>
            /// The description crosses as a BSTR that the marshaler builds from the managed string
            /// for the call.
            /// </summary>
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IAttribute get_AttributeByDescription([MarshalAs(UnmanagedType.BStr), In] string szDescription);

            /// <summary>
            /// Attributes gives the collection view of the same attributes that get_Attribute and
            /// set_Attribute reach one id at a time.
            /// </summary>
            [DispId(9)]
            public virtual extern IAttributeCollection Attributes
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.Interface)]
                [DispId(9)]
                get;
            }

            /// <summary>
            /// Takes the same integer key used by get_Attribute and set_Attribute.
            /// </summary>
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void RemoveAttribute([In] int id);

            /// <summary>
            /// Nodes is read-only here, so callers change nodes through the returned collection
            /// rather than by replacing it.
            /// </summary>
            [DispId(11)]
            public virtual extern INodeCollection Nodes
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.Interface)]
                [DispId(11)]
                get;
            }

            [DispId(12)]
            public virtual extern int Type
            {
                [DispId(12)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
            }

            [DispId(13)]
            public virtual extern int AttachedVolElemId
            {
                [DispId(13)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
            }
        }

        /// <summary>
        /// Wraps a collection of elements with the same Count, get_Item, Add and Clear members as
        /// the mesh collection, plus New at dispatch id 5.
        /// </summary>
        [Guid("98bdd81b-6e9c-4e2a-b9f0-c00c3976a88f")]
        [ComImport()]
        [TypeLibType((short)2)]
        [ClassInterface((short)0)]
        public class _ElementCollectionClass : IElementCollection
        {
            [DispId(1)]
            public virtual extern int Count
            {
                [DispId(1)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
            }

            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IElement get_Item([In] int lNum);

            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Add([MarshalAs(UnmanagedType.Interface), In] IElement piElement);

            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Clear();

            /// <summary>
            /// New takes no arguments and hands back an IElement made on the COM side, so no
            /// element object is needed beforehand.
            /// </summary>
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IElement New();
        }

        /// <summary>
        /// Wraps one exterior face; unlike the element, its Index, Type and TopologyId properties
        /// are all read-write.
        /// </summary>
        [Guid("f9d9d7f2-fbf3-42cd-9a43-c5202a3591ad")]
        [ComImport()]
        [TypeLibType((short)2)]
        [ClassInterface((short)0)]
        public class _ExteriorFaceClass : IExteriorFace
        {
            [DispId(1)]
            public virtual extern int NumNodes
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(1)]
                get;
            }

            [DispId(2)]
            public virtual extern INodeCollection Nodes
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.Interface)]
                [DispId(2)]
                get;
            }

            /// <summary>
            /// Index, Type and TopologyId each put their dispatch id on both accessors so the
            /// getter and setter map to one member.
            /// </summary>
            [DispId(3)]
            public virtual extern int Index
            {
                [DispId(3)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(3)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }

            [DispId(4)]
            public virtual extern int Type
            {
                [DispId(4)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(4)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }

            [DispId(5)]
            public virtual extern int TopologyId
            {
                [DispId(5)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(5)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }
        }

        /// <summary>
        /// Mirrors the element collection for exterior faces, including New at dispatch id 5.
        /// </summary>
        [Guid("0b419348-6d87-4383-adc4-15b97df06b03")]
        [ComImport()]
        [TypeLibType((short)2)]
        [ClassInterface((short)0)]
        public class _ExteriorFaceCollectionClass : IExteriorFaceCollection
        {
            [DispId(1)]
            public virtual extern int Count
            {
                [DispId(1)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
            }

            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IExteriorFace get_Item([In] int lNum);

            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Add([MarshalAs(UnmanagedType.Interface), In] IExteriorFace piFace);

            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void Clear();

            /// <summary>
            /// New returns an IExteriorFace built on the COM side without needing an existing face.
            /// </summary>
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            public virtual extern IExteriorFace New();
        }

        /// <summary>
        /// Wraps one attribute, the IAttribute type that elements store and return by id or
        /// description.
        /// </summary>
        [Guid("1080870a-02ba-4129-a47c-9db0f2fe66fc")]
        [ComImport()]
        [TypeLibType((short)2)]
        [ClassInterface((short)0)]
        public class _FEAttributeClass : IAttribute
        {
            [DispId(1)]
            public virtual extern int Id
            {
                [DispId(1)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                get;
                [DispId(1)]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [param: In]
                set;
            }

            /// <summary>
            /// Description crosses as a BSTR in both directions; the marshaler converts between it
            /// and the managed string.
            /// </summary>
            [DispId(2)]
            public virtual extern string Description
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.BStr)]
                [DispId(2)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(2)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
            }

            /// <summary>
            /// UnmanagedType.Struct on an object means a VARIANT, so Value can carry whatever the
            /// marshaler can map the managed value's type to.
            /// </summary>
            [DispId(3)]
            public virtual extern object Value
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [return: MarshalAs(UnmanagedType.Struct)]
                [DispId(3)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(3)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Struct)]
                set;
            }

            /// <summary>
            /// The typed setters fix the stored value's type to a BSTR, a 32-bit int or a double,
            /// instead of leaving it to VARIANT mapping as the Value setter does.
            /// </summary>
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void SetValueBSTR([MarshalAs(UnmanagedType.BStr), In] string szValue);

            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void SetValueLong([In] int lValue);

            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern void SetValueDouble([In] double dValue);

            /// <summary>
            /// The typed getters return fixed managed types: int, uint and double.
            /// </summary>
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern int GetValueInt();

            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern uint GetValueUInt();

            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern double GetValueDouble();

            /// <summary>
            /// Returns a single unsigned byte, not a .NET char, so callers convert it themselves if
            /// they need text.
            /// </summary>
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public virtual extern byte GetValueChar();

            /// <summary>
            /// The returned BSTR is copied into a managed string and freed by the marshaler, so the
            /// caller owns only the managed copy.
            /// </summary>
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            public virtual extern string GetValueBSTR();
        }
    }
}
