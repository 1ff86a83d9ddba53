/*
 * Declares the managed view of a COM type library: integer enums and marshaled structs for
 * controller objects and definitions, dual interfaces for parsed keyword commands, and two
 * creatable COM classes for a command repository and a parser. The parser's
 * CreateCommandRepository returns an ICommandRepository, the same type Parse takes as an argument.
 * The repository hands out ICommand objects. Keyword commands lead to argument and data-line
 * collections, which can be walked by index or with foreach. Enum integer values and member
 * declaration order are the binary contract with the native side, so reordering members changes
 * behaviour.
 */
namespace Melmedex.Common.Interop.FEControllerObjects{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Members have no explicit values, so they take 0 through 16 in declaration order:
    /// kSectionJointPropUnknown is 0, kSectionJointPropWeld is 8 and kSectionJointPropBushing is
    /// 16. Only the integer crosses the COM boundary, so inserting or reordering a member shifts
    /// every later value and must stay in step with the native definition.
    /// </summary>
    public enum _eSectionJointProp {
        
        /// <summary>
        /// Value 0, which is also what default(_eSectionJointProp) or a zeroed field holds, so an
        /// unassigned value reads as Unknown.
        /// </summary>
        kSectionJointPropUnknown,
        
        kSectionJointPropUniversal,
        
        kSectionJointPropRevolute,
        
        kSectionJointPropSlot,
        
        kSectionJointPropPtInPlane,
        
        kSectionJointPropPrismatic,
        
        kSectionJointPropCylindrical,
        
        kSectionJointPropPlanar,
        
        kSectionJointPropWeld,
        
        kSectionJointPropOrient,
        
        kSectionJointPropSpherical,
        
        kSectionJointPropGeneral,
        
        kSectionJointPropScrew,
        
        /// <summary>
        /// These three take 13, 14 and 15 by position, between kSectionJointPropScrew at 12 and
        /// kSectionJointPropBushing at 16.
        /// </summary>
        kSectionJointPropX1XX,
        
        kSectionJointPropX2XX,
        
        kSectionJointPropX3XX,
        
        kSectionJointPropBushing,
    }
    
    /// <summary>
    /// Implicit numbering gives 0 through 12: kSectionPropAsec is 1, kSectionPropIBeam is 5 and
    /// kSectionPropQuad is 12. kSectionPropUnknown at 0 is the default for an unassigned field.
    /// </summary>
    public enum _eSectionProp {
        
        kSectionPropUnknown,
        
        kSectionPropAsec,
        
        kSectionPropBar,
        
        kSectionPropRod,
        
        kSectionPropTube,
        
        kSectionPropIBeam,
        
        kSectionPropChannel,
        
        kSectionPropTBeam,
        
        kSectionPropLBeam,
        
        kSectionPropHat,
        
        kSectionPropBox,
        
        kSectionPropZBeam,
        
        kSectionPropQuad,
    }
    
    /// <summary>
    /// Both members carry explicit values 1 and 2, so no member has 0. A default(_eShape) or zeroed
    /// field therefore holds 0, which Enum.IsDefined reports as false and ToString prints as "0".
    /// </summary>
    public enum _eShape {
        
        kShapePseudo = 1,
        
        kShapeEmag = 2,
    }
    
    /// <summary>
    /// C# structs use sequential layout by default, so these three ints sit at offsets 0, 4 and 8,
    /// 12 bytes in all. The field order must match the native struct, or values land in the wrong
    /// fields.
    /// </summary>
    public struct _sEdgeInfo {
        
        public int NodeId1;
        
        public int NodeId2;
        
        public int FEBodiesId;
    }
    
    /// <summary>
    /// Implicit numbering runs from 0 to 17: kSourceTypeMelmedex is 3, kSourceTypeSTL is 11 and
    /// kSourceTypeICEMCFD is 17. As with the other enums here, new members belong after the last
    /// one so existing numbers stay fixed.
    /// </summary>
    public enum _eSourceType {
        
        kSourceTypeUnknown,
        
        kSourceTypeDesignSimulation,
        
        kSourceTypeNastran,
        
        kSourceTypeMelmedex,
        
        kSourceTypeAbaqus,
        
        kSourceTypeJScript,
        
        kSourceTypeMelmedexCDWRITE,
        
        kSourceTypeMelmedexResults,
        
        kSourceTypeTemplateAbaqus,
        
        kSourceTypeTemplateMelmedex,
        
        kSourceTypeTemplateNastran,
        
        kSourceTypeSTL,
        
        kSourceTypeMechanicalCDWRITE,
        
        kSourceTypeAcpCDWRITE,
        
        kSourceTypeLSDYNA,
        
        kSourceTypeAqwa,
        
        kSourceTypeFluent,
        
        kSourceTypeICEMCFD,
    }
    
    /// <summary>
    /// kSpringTypeUnknown is pinned at -1, so counting restarts at 0 with kSpringTypeCELAS1.
    /// kSpringTypeCBUSH is 2, kSpringTypeCOMBIN39 is 8, and kSpringTypeCount lands at 9, equal to
    /// the number of real spring types between them. Adding a type just before kSpringTypeCount
    /// keeps that equality.
    /// </summary>
    public enum _eSpringType {
        
        /// <summary>
        /// Because Unknown is -1 rather than 0, default(_eSpringType) or a zeroed field is
        /// kSpringTypeCELAS1, not Unknown. Code that must recognise an unset value has to assign
        /// kSpringTypeUnknown explicitly.
        /// </summary>
        kSpringTypeUnknown = -1,
        
        kSpringTypeCELAS1,
        
        kSpringTypeCELAS2,
        
        kSpringTypeCBUSH,
        
        kSpringTypeSPRING2,
        
        kSpringTypeSPRING1,
        
        kSpringTypeDASHPOT2,
        
        kSpringTypeDASHPOT1,
        
        kSpringTypeCOMBIN14,
        
        kSpringTypeCOMBIN39,
        
        /// <summary>
        /// Not a spring type but a bound: a check such as value &gt;= 0 &amp;&amp; value &lt;
        /// kSpringTypeCount accepts exactly the nine real types, rejecting both Unknown (-1) and
        /// Count (9).
        /// </summary>
        kSpringTypeCount,
    }
    
    /// <summary>
    /// Numbered 0 to 3 in declaration order; kStringTypeName at 0 is the default value.
    /// </summary>
    public enum _eStringType {
        
        kStringTypeName,
        
        kStringTypeDescription,
        
        kStringTypeSource,
        
        kStringTypeNameInSource,
    }
    
    /// <summary>
    /// Twelve members numbered 0 to 11 in three blocks of four, each in the order Length, Time,
    /// Mass, Temperature. For example, kUnitsScaleLength is 0, kUnitsScaleLengthValue is 4 and
    /// kUnitsScaleLengthName is 8, while kUnitsScaleTemperatureName is 11. The Value and Name
    /// members for a quantity therefore sit 4 and 8 above the plain member, and reordering one
    /// block without the others breaks that spacing.
    /// </summary>
    public enum _eUnitsScale {
        
        kUnitsScaleLength,
        
        kUnitsScaleTime,
        
        kUnitsScaleMass,
        
        kUnitsScaleTemperature,
        
        kUnitsScaleLengthValue,
        
        kUnitsScaleTimeValue,
        
        kUnitsScaleMassValue,
        
        kUnitsScaleTemperatureValue,
        
        kUnitsScaleLengthName,
        
        kUnitsScaleTimeName,
        
        kUnitsScaleMassName,
        
        kUnitsScaleTemperatureName,
    }
    
    /// <summary>
    /// Numbered 0 to 2; kUnitSystemForCurrent at 0 is what an unassigned value holds.
    /// </summary>
    public enum _eUnitSystemFor {
        
        kUnitSystemForCurrent,
        
        kUnitSystemForCAD,
        
        kUnitSystemForMaterials,
    }
    
    /// <summary>
    /// Holds a count and two raw unmanaged pointers; marshaling copies only the pointer values, not
    /// the memory behind them. The element type and the lifetime of that memory are not described
    /// by this struct. With sequential layout and an aligned IntPtr, it takes 12 bytes in a 32-bit
    /// process and 24 in a 64-bit one, where 4 bytes of padding follow NumIds.
    /// </summary>
    public struct _sIdList {
        
        public int NumIds;
        
        public System.IntPtr pIds;

        public System.IntPtr pSubIds;
    }
    
    /// <summary>
    /// The string field makes this struct non-blittable, so the marshaler converts it field by
    /// field. bsName is built from a BSTR, and a null BSTR becomes a null string.
    /// </summary>
    public struct _sTypeInfo {
        
        /// <summary>
        /// Declared as int, not bool, so it keeps a 4-byte width; C# will not treat it as a
        /// condition without an explicit comparison such as GetContact != 0.
        /// </summary>
        public int GetContact;
        
        public int TypeId;
        
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string bsName;
    }
}
namespace Melmedex.Common.Interop.FEDefines{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// kIDHandlingNone is 0 and therefore the default; kIDHandlingAutomatic is 1.
    /// </summary>
    public enum _eIDHandling {
        
        kIDHandlingNone,
        
        kIDHandlingAutomatic,
    }
    
    /// <summary>
    /// Numbered 0 to 5 with no Flags attribute, so kBodyGroupByMatThick (5) is its own value, not a
    /// combination. Combining kBodyGroupByMat (1) and kBodyGroupByThickness (3) with | gives 3,
    /// which is still kBodyGroupByThickness.
    /// </summary>
    public enum _eBodyGrouping {
        
        kBodyGroupByNone,

        kBodyGroupByMat,

        kBodyGroupByType,

        kBodyGroupByThickness,

        kBodyGroupByComp,

        kBodyGroupByMatThick,
    }

    /// <summary>
    /// Declared as an IUnknown-only interface, not dual, so it has no IDispatch support and its
    /// method can be reached only through its vtable slot. Its single member takes a _eBodyGrouping
    /// parameter.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7e72d7ed-f3ad-4edd-8e0c-19a5cb05d26a")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFEDEFINES_DUMMY {
        
        /// <summary>
        /// InternalCall with no body: the runtime forwards the call to the vtable slot that follows
        /// the three IUnknown methods, and a failing HRESULT surfaces as a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(_eBodyGrouping _BIDL_NAME_0000);
    }
}
namespace Melmedex.Common.Interop.FEParsePlugin_ABAQUS{
    using System.Runtime.InteropServices;

    /// <summary>
    /// For ComImport interfaces, the runtime builds the vtable from members in declaration order
    /// and does not carry over base-interface slots. That is why Name and Index from ICommand are
    /// redeclared with new ahead of Arguments and DataLines. Moving any declaration changes which
    /// native method each call reaches.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9553f738-379b-449a-8a47-bb5f68b3f239")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAbaqusKeyword : Melmedex.Common.Interop.FECommandsModel.ICommand {
        
        /// <summary>
        /// DispIds 100 and 101 for Name and Index are the same in IAbaqusKeyword, IBFBlockCommand,
        /// IBFCommand and IBFEBlockCommand, so late-bound calls for these two properties behave
        /// alike on any of these command types.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        new string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        new uint Index {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            get;
        }
        
        /// <summary>
        /// Arguments leads to key/value pairs (IAbaqusKeywordArgument). DataLines leads to a
        /// collection whose items are themselves collections of strings, so the keyword's content
        /// is reached through these two properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        IAbaqusKeywordArgumentColl Arguments {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IAbaqusKeywordDataLineColl DataLines {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Key and Value are get-only BSTR properties, so an argument cannot be changed through this
    /// interface; each read marshals a fresh managed string.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4f5f3253-dbd0-4bbd-a42d-a24400136e84")]

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAbaqusKeywordArgument {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Key {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string Value {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
    
    /// <summary>
    /// DispId 0 makes the indexer the default member for late-bound callers. DispId -4 marks
    /// GetEnumerator as the standard new-enum member, and the custom marshaler wraps the native
    /// enumerator in an IEnumerator. As a result, foreach works over the collection, but its items
    /// arrive as object and must be cast to IAbaqusKeywordArgument.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5c061856-ed70-4ee6-9724-edbf07bca57f")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAbaqusKeywordArgumentColl : System.Collections.IEnumerable {
        
        /// <summary>
        /// Count is int while the indexer takes uint, so a loop over an int counter must cast, as
        /// in coll[(uint)i]. A negative int cast this way wraps around: -1 becomes 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IAbaqusKeywordArgument this[[System.Runtime.InteropServices.In()] uint index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// A separate cursor interface. Next hands back one IAbaqusKeywordArgument through pVals along
    /// with a uint in pcFetched, Skip takes a uint, Reset takes nothing, and Clone yields another
    /// cursor of the same interface.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("e1579383-76a6-447d-81e9-0eb83058ff22")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAbaqusKeywordArgumentCollEnum {
        
        /// <summary>
        /// pVals is a single out reference, not an array, so each call can deliver at most one
        /// argument whatever value is passed as index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Next([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAbaqusKeywordArgument pVals, out uint pcFetched);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Skip([System.Runtime.InteropServices.In()] uint index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void Reset();
        
        /// <summary>
        /// The out parameter is typed IAbaqusKeywordArgumentCollEnum despite its name, so the clone
        /// is used exactly like the original cursor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAbaqusKeywordArgumentCollEnum ppEnumCommands);
    }
    
    /// <summary>
    /// A data line is itself a collection: an int Count, a uint-indexed default member, and a
    /// foreach enumerator. Because the indexer returns a BSTR, each entry is a string.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("f037cee9-9114-484c-8feb-1cc8ecbfef50")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAbaqusKeywordDataLine : System.Collections.IEnumerable {

        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// Each read marshals the BSTR into a new managed string, and a null BSTR comes back as
        /// null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string this[[System.Runtime.InteropServices.In()] uint index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Same shape as IAbaqusKeywordArgumentColl, but the items are IAbaqusKeywordDataLine. Reaching
    /// one value therefore takes two uint indexers, as in keyword.DataLines[(uint)i][(uint)j].
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("e8c02052-48f1-4021-b5ca-3abc023360cc")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAbaqusKeywordDataLineColl : System.Collections.IEnumerable {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IAbaqusKeywordDataLine this[[System.Runtime.InteropServices.In()] uint index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Same cursor pattern as IAbaqusKeywordArgumentCollEnum, with IAbaqusKeywordDataLine as the
    /// item type returned by Next and its own type returned by Clone.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("47305216-cefb-4290-bdc7-420e302f4eac")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAbaqusKeywordDataLineCollEnum {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Next([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAbaqusKeywordDataLine pVals, out uint pcFetched);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Skip([System.Runtime.InteropServices.In()] uint index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void Reset();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAbaqusKeywordDataLineCollEnum ppEnumCommands);
    }
    
    /// <summary>
    /// Cursor over the strings of one data line; Next's pVals is marshaled from a BSTR, so each
    /// call yields at most one managed string.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("df2ca55a-2aae-4361-b3bf-692c517e6db4")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAbaqusKeywordDataLineEnum {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Next([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pVals, out uint pcFetched);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Skip([System.Runtime.InteropServices.In()] uint index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void Reset();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAbaqusKeywordDataLineEnum ppEnumCommands);
    }

    /// <summary>
    /// A ComImport class marked FCanCreate, so new _ABAQUSCommandRepositoryClass() makes the
    /// runtime create the COM object registered under this class GUID. If that class is not
    /// registered, construction throws a COMException. With ClassInterfaceType.None it exposes only
    /// ICommandRepository. Every method is extern InternalCall, so the runtime routes each call to
    /// the COM object and turns failing HRESULTs into exceptions.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("c96f2383-13e6-4fa5-a57d-170b35545d02")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _ABAQUSCommandRepositoryClass : Melmedex.Common.Interop.FECommandsModel.ICommandRepository {
        
        /// <summary>
        /// Hands back native memory as an IntPtr plus a ulong length, whereas Deserialize expects a
        /// managed byte[]. To feed one into the other, copy first: for pLength 1024, allocate new
        /// byte[1024] and call Marshal.Copy(ppStream, buf, 0, 1024). Marshal.Copy takes an int
        /// count, so a length above 2147483647 cannot be copied in one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Serialize(out System.IntPtr ppStream, out ulong pLength);
        
        /// <summary>
        /// SizeParamIndex=1 ties the array to the length argument, so pass pStream.Length as length
        /// to keep the two in agreement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Deserialize([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex=1)] byte[] pStream, [System.Runtime.InteropServices.In()] ulong length);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Takes a raw pointer and returns nothing; in this class, the only raw pointer handed out
        /// is Serialize's ppStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void FreeMemory([System.Runtime.InteropServices.In()] System.IntPtr pMemory);
        
        /// <summary>
        /// Returns an ICommandColl collection rather than a single ICommand; the name is marshaled
        /// as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommandColl GetCommandsByName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// Together with GetCommandsCount this gives count-and-index access; both use int, so no
        /// cast is needed, unlike the uint indexers of the keyword collections.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommand GetCommandByIndex([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// GetCommandNamesCount and GetCommandName both take an FECommandsType. A loop over names
        /// must pass the same type to both calls, or the count bounds a different list than the one
        /// being indexed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int GetCommandNamesCount([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.FECommandsModel.FECommandsType eCommandsType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetCommandName([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.FECommandsModel.FECommandsType eCommandsType, [System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// A get-only BSTR property under DispId 9, returned as a managed string on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern string Format {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern int GetCommandsCount();
    }

    /// <summary>
    /// A creatable COM class implementing only IFEParser. CreateCommandRepository returns an
    /// ICommandRepository, the same type Parse takes as its third argument, so a caller can create
    /// a repository here and pass it to Parse.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("dc43bd4a-9ecc-4551-afd5-1f8ee4a4520d")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _ABAQUSParserClass : Melmedex.Common.Interop.FEParser.IFEParser {
        
        /// <summary>
        /// The input arrives as bytes already in memory, with SizeParamIndex=1 pairing pStream and
        /// length, so length should equal pStream.Length. Parse returns void, so results reach the
        /// caller only through the objects passed in or as a COMException from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern void Parse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex=1)] byte[] pStream, [System.Runtime.InteropServices.In()] ulong length, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEParser.IFEParserSettings piParserSettings);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();
        
        /// <summary>
        /// Takes a path string, whereas Parse takes bytes in memory; the result is a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern bool CanParseFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilePath);
    }
}
namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Name and Index are redeclared first to occupy the inherited vtable slots. Lab,
    /// NodalBodyForceCount and GetNodalBodyForce follow. The count and the getter both use int, so
    /// the count can bound a loop that passes int indexes straight through.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("f19707b0-646c-4ea6-954f-60420f103c2f")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IBFBlockCommand : Melmedex.Common.Interop.FECommandsModel.ICommand {
        
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        new string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        new uint Index {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Lab {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int NodalBodyForceCount {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.FEParsePlugin_MELMEDEX.INodalBodyForce GetNodalBodyForce([System.Runtime.InteropServices.In()] int index);
    }

    /// <summary>
    /// Adds an int Node and a Lab string, then ValCount and GetVal as a count-and-getter pair,
    /// after the redeclared Name and Index slots.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("b0544b16-e015-4b52-871a-2ec7c79fcd36")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IBFCommand : Melmedex.Common.Interop.FECommandsModel.ICommand {
        
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        new string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        new uint Index {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Node {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string Lab {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int ValCount {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT, so the result's runtime type
        /// follows the VARIANT's type: VT_R8 arrives as double, VT_BSTR as string and VT_I4 as int.
        /// Callers must test the type, for example with is, before using the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetVal([System.Runtime.InteropServices.In()] int index);
    }
    
    /// <summary>
    /// Mirrors IBFBlockCommand for element body forces: DispIds 1, 2 and 3 map to Lab, the count
    /// and the item getter in both interfaces, so late-bound code using those DispIds reaches the
    /// matching member on either.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("f6607efe-7ec0-4b87-89ba-529e765f1291")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IBFEBlockCommand : Melmedex.Common.Interop.FECommandsModel.ICommand {
        
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        new string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        new uint Index {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Lab {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ElementBodyForceCount {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// The index is an int and the result is an IElementBodyForce; ElementBodyForceCount is the
        /// matching bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.FEParsePlugin_MELMEDEX.IElementBodyForce GetElementBodyForce([System.Runtime.InteropServices.In()] int index);
    }
}
