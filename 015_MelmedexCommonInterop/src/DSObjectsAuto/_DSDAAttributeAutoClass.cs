namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>The _DSDAAttributeAutoClass coclass exposes the DSDAAttributeAuto interface. Use this interface to create a DSDAAttributeAuto object.</summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [Guid("653634a3-0ec2-4a75-9579-03c67c52298f")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSDAAttributeAutoClass : IDSDAAttributeAuto
    {
        /// <summary>Gets or sets a value for the Name parameter.</summary>
        [DispId(1)]
        public virtual extern string Name
        {
            // The accessor repeats DispId 1 from the property. A COM property get and put share
            // one dispatch id and are told apart only by invoke kind, so both accessors must keep
            // the same number as the property.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The [In] BStr marshalling copies a managed string into a new BSTR for the call. The
            // put uses the same DispId 1 as the get, so renumbering one without the other splits
            // the property across two server members.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets the unique identifier for the object.</summary>
        [DispId(2)]
        public virtual extern int ID
        {
            // ID has only a getter. The wrapper declares no put for DispId 2, so assigning it from
            // managed code will not compile.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
        }

        /// <summary>Gets the type of the object.</summary>
        [DispId(3)]
        public virtual extern int Class
        {
            // Class has only a getter and is a plain int across the boundary. No marshalling
            // attribute is needed because int is blittable.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }

        /// <summary>Gets the parent object.</summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            // The return is marshalled as IDispatch and typed object. Callers get a late-bound
            // reference and must cast or use dynamic to reach its members.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>Gets the child object of the object.</summary>
        [DispId(5)]
        public virtual extern object Children
        {
            // Children is returned as one IDispatch object, not a managed collection. Whatever
            // enumeration it offers comes from the returned COM object.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>Gets the Parameters associated with the object.</summary>
        [DispId(6)]
        public virtual extern object Parameters
        {
            // Parameters has the same IDispatch marshalling as Parent and Children. It is
            // read-only here and exposes no put.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>Gets the state of the object.</summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // State returns the eObjectState enum directly. The enum's underlying values must stay
            // equal to what the server returns for DispId 7, or the cast yields an undefined
            // member.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
        }

        /// <summary>Gets the ParameterSet associated with the object.</summary>
        [DispId(8)]
        public virtual extern object ParameterSet
        {
            // ParameterSet uses DispId 8 and is separate from Parameters at DispId 6. The two ids
            // must not be swapped when editing.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>Gets or sets a value for the Suppressed parameter.</summary>
        [DispId(11)]
        public virtual extern bool Suppressed
        {
            // Ids 9 and 10 are skipped between ParameterSet and Suppressed. Dispatch goes by id,
            // so the gap is harmless as long as each number stays on its member.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
            // A bool is marshalled by default as VARIANT_BOOL for this interface. Keep the
            // attribute set as is so the put agrees with the get.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeGroupName parameter.</summary>
        [DispId(12)]
        public virtual extern string AttributeGroupName
        {
            // AttributeGroupName (DispId 12) is distinct from Name (DispId 1). Both are BSTR
            // properties, so a wrong id still compiles but reaches the other name.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put takes the string as [In] BStr. The managed string is not changed by the
            // call.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeGroupType parameter.</summary>
        [DispId(13)]
        public virtual extern uint AttributeGroupType
        {
            // AttributeGroupType is a uint, while GetGroupType at DispId 102 returns a string.
            // They are separate members with their own ids.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            get;
            // The uint is passed by value as [In]. Values above int.MaxValue are valid on this
            // side and must not be narrowed to int.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeGroupSubtype parameter.</summary>
        [DispId(14)]
        public virtual extern uint AttributeGroupSubtype
        {
            // AttributeGroupSubtype mirrors AttributeGroupType one id higher. Type is 13 and
            // subtype is 14.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            get;
            // The put shares DispId 14 with the getter above.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In]
            set;
        }

        /// <summary>Gets or sets the method for creating a geometry scope for the
        /// 1st geometry selection input attribute of the current group.</summary>
        [DispId(72)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod1
        {
            // The ten GeometryScopeMethodN properties use DispId 71 + N, so N = 1 gives 72 and N =
            // 10 gives 81. DispId 71 itself belongs to Images, declared further down.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
            get;
            // The put passes the DSGeometryDefineByType enum by value. Its numeric values must
            // match what the server expects for DispId 72.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(72)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the method for creating the geometry scope for
        /// the 2nd geometry selection input attribute of the current group.</summary>
        [DispId(73)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod2
        {
            // GeometryScopeMethod2 is at DispId 73, following the 71 + N rule.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
            get;
            // The put shares DispId 73 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(73)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the method for creating the geometry scope for
        /// the 3rd geometry selection input attribute of the current group.</summary>
        [DispId(74)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod3
        {
            // GeometryScopeMethod3 is at DispId 74 (71 + 3).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
            get;
            // The put shares DispId 74 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(74)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the method for creating the geometry scope for
        /// the 4th geometry selection input attribute of the current group.</summary>
        [DispId(75)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod4
        {
            // GeometryScopeMethod4 is at DispId 75 (71 + 4).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(75)]
            get;
            // The put shares DispId 75 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(75)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the method for creating the geometry scope for
        /// the 5th geometry selection input attribute of the current group.</summary>
        [DispId(76)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod5
        {
            // GeometryScopeMethod5 is at DispId 76 (71 + 5).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(76)]
            get;
            // The put shares DispId 76 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(76)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the method for creating the geometry scope for
        /// the 6th geometry selection input attribute of the current group.</summary>
        [DispId(77)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod6
        {
            // GeometryScopeMethod6 is at DispId 77 (71 + 6).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(77)]
            get;
            // The put shares DispId 77 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the method for creating the geometry scope for
        /// the 7th geometry selection input attribute of the current group.</summary>
        [DispId(78)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod7
        {
            // GeometryScopeMethod7 is at DispId 78 (71 + 7).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
            get;
            // The put shares DispId 78 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(78)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the method for creating the geometry scope for
        /// the 8th geometry selection input attribute of the current group.</summary>
        [DispId(79)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod8
        {
            // GeometryScopeMethod8 is at DispId 79 (71 + 8).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(79)]
            get;
            // The put shares DispId 79 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the method for creating the geometry scope for
        /// the 9th geometry selection input attribute of the current group.</summary>
        [DispId(80)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod9
        {
            // GeometryScopeMethod9 is at DispId 80 (71 + 9).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
            get;
            // The put shares DispId 80 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the method for creating the geometry scope for
        /// the 10th geometry selection input attribute of the current group.</summary>
        [DispId(81)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod10
        {
            // GeometryScopeMethod10 is the last in the series at DispId 81. The next number, 82,
            // starts GeometrySelectionByName1.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
            get;
            // The put shares DispId 81 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(81)] [param: In]
            set;
        }

        /// <summary>Gets or sets the selection of the object to scope the 1st input attribute on.</summary>
        [DispId(82)]
        public virtual extern uint GeometrySelectionByName1
        {
            // The GeometrySelectionByNameN properties use DispId 81 + N, so N = 1 gives 82 and N =
            // 10 gives 91. Despite the name, the value crossing the boundary is a uint, not a
            // string.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
            get;
            // The put passes the uint by value and shares DispId 82 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(82)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the selection of the object to scope the 2nd input attribute on.</summary>
        [DispId(83)]
        public virtual extern uint GeometrySelectionByName2
        {
            // GeometrySelectionByName2 is at DispId 83 (81 + 2).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(83)]
            get;
            // The put shares DispId 83 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(83)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the selection of the object to scope the 3rd input attribute on.</summary>
        [DispId(84)]
        public virtual extern uint GeometrySelectionByName3
        {
            // GeometrySelectionByName3 is at DispId 84 (81 + 3).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
            get;
            // The put shares DispId 84 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(84)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the selection of the object to scope the 4th input attribute on.</summary>
        [DispId(85)]
        public virtual extern uint GeometrySelectionByName4
        {
            // GeometrySelectionByName4 is at DispId 85 (81 + 4).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(85)]
            get;
            // The put shares DispId 85 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(85)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the selection of the object to scope the 5th input attribute on.</summary>
        [DispId(86)]
        public virtual extern uint GeometrySelectionByName5
        {
            // GeometrySelectionByName5 is at DispId 86 (81 + 5).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(86)]
            get;
            // The put shares DispId 86 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(86)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the selection of the object to scope the 6th input attribute on.</summary>
        [DispId(87)]
        public virtual extern uint GeometrySelectionByName6
        {
            // GeometrySelectionByName6 is at DispId 87 (81 + 6).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
            get;
            // The put shares DispId 87 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(87)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the selection of the object to scope the 7th input attribute on.</summary>
        [DispId(88)]
        public virtual extern uint GeometrySelectionByName7
        {
            // GeometrySelectionByName7 is at DispId 88 (81 + 7).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(88)]
            get;
            // The put shares DispId 88 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(88)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the selection of the object to scope the 8th input attribute on.</summary>
        [DispId(89)]
        public virtual extern uint GeometrySelectionByName8
        {
            // GeometrySelectionByName8 is at DispId 89 (81 + 8).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(89)]
            get;
            // The put shares DispId 89 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(89)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the selection of the object to scope the 9th input attribute on.</summary>
        [DispId(90)]
        public virtual extern uint GeometrySelectionByName9
        {
            // GeometrySelectionByName9 is at DispId 90 (81 + 9).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
            get;
            // The put shares DispId 90 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(90)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the selection of the object to scope the 10th input attribute on.</summary>
        [DispId(91)]
        public virtual extern uint GeometrySelectionByName10
        {
            // GeometrySelectionByName10 is at DispId 91 and closes the property id range. Methods
            // start at 101.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(91)]
            get;
            // The put shares DispId 91 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(91)] [param: In]
            set;
        }

        /// <summary>Gets or sets a value for the AttributeName1 parameter.</summary>
        [DispId(21)]
        public virtual extern string AttributeName1
        {
            // The AttributeNameN properties use DispId 20 + N, so N = 1 gives 21 and N = 10 gives
            // 30. Only ten names exist, while there are twenty AttributeValue slots.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The name is passed as an [In] BSTR and shares DispId 21 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeName2 parameter.</summary>
        [DispId(22)]
        public virtual extern string AttributeName2
        {
            // AttributeName2 is at DispId 22 (20 + 2).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 22 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeName3 parameter.</summary>
        [DispId(23)]
        public virtual extern string AttributeName3
        {
            // AttributeName3 is at DispId 23 (20 + 3).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 23 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeName4 parameter.</summary>
        [DispId(24)]
        public virtual extern string AttributeName4
        {
            // AttributeName4 is at DispId 24 (20 + 4).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 24 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeName5 parameter.</summary>
        [DispId(25)]
        public virtual extern string AttributeName5
        {
            // AttributeName5 is at DispId 25 (20 + 5).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 25 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeName6 parameter.</summary>
        [DispId(26)]
        public virtual extern string AttributeName6
        {
            // AttributeName6 is at DispId 26 (20 + 6).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 26 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeName7 parameter.</summary>
        [DispId(27)]
        public virtual extern string AttributeName7
        {
            // AttributeName7 is at DispId 27 (20 + 7).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 27 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeName8 parameter.</summary>
        [DispId(28)]
        public virtual extern string AttributeName8
        {
            // AttributeName8 is at DispId 28 (20 + 8).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 28 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeName9 parameter.</summary>
        [DispId(29)]
        public virtual extern string AttributeName9
        {
            // AttributeName9 is at DispId 29 (20 + 9).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 29 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeName10 parameter.</summary>
        [DispId(30)]
        public virtual extern string AttributeName10
        {
            // AttributeName10 is at DispId 30. The next id, 31, is AttributeValue1, so the name
            // and value series are adjacent.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 30 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue1 parameter.</summary>
        [DispId(31)]
        public virtual extern string AttributeValue1
        {
            // The AttributeValueN properties use DispId 30 + N, so N = 1 gives 31 and N = 20 gives
            // 50. Values 1 to 10 are strings, and values 11 to 20 are uint.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // A string value is sent as a BSTR. Any numeric parsing happens on the server side,
            // not here.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue2 parameter.</summary>
        [DispId(32)]
        public virtual extern string AttributeValue2
        {
            // AttributeValue2 is at DispId 32 (30 + 2).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 32 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue3 parameter.</summary>
        [DispId(33)]
        public virtual extern string AttributeValue3
        {
            // AttributeValue3 is at DispId 33 (30 + 3).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 33 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue4 parameter.</summary>
        [DispId(34)]
        public virtual extern string AttributeValue4
        {
            // AttributeValue4 is at DispId 34 (30 + 4).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 34 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue5 parameter.</summary>
        [DispId(35)]
        public virtual extern string AttributeValue5
        {
            // AttributeValue5 is at DispId 35 (30 + 5).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 35 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(35)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue6 parameter.</summary>
        [DispId(36)]
        public virtual extern string AttributeValue6
        {
            // AttributeValue6 is at DispId 36 (30 + 6).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 36 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(36)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue7 parameter.</summary>
        [DispId(37)]
        public virtual extern string AttributeValue7
        {
            // AttributeValue7 is at DispId 37 (30 + 7).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(37)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 37 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(37)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue8 parameter.</summary>
        [DispId(38)]
        public virtual extern string AttributeValue8
        {
            // AttributeValue8 is at DispId 38 (30 + 8).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(38)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 38 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(38)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue9 parameter.</summary>
        [DispId(39)]
        public virtual extern string AttributeValue9
        {
            // AttributeValue9 is at DispId 39 (30 + 9).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(39)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 39 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(39)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue10 parameter.</summary>
        [DispId(40)]
        public virtual extern string AttributeValue10
        {
            // AttributeValue10 is the last string-typed value, at DispId 40.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The put shares DispId 40 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue11 parameter.</summary>
        [DispId(41)]
        public virtual extern uint AttributeValue11
        {
            // From here on the values are uint, not string. AttributeValue11 is at DispId 41 (30 +
            // 11), and changing its type would alter the marshalled VARIANT type.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
            get;
            // The uint is passed by value and shares DispId 41 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(41)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue12 parameter.</summary>
        [DispId(42)]
        public virtual extern uint AttributeValue12
        {
            // AttributeValue12 is at DispId 42 (30 + 12).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
            get;
            // The put shares DispId 42 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(42)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue13 parameter.</summary>
        [DispId(43)]
        public virtual extern uint AttributeValue13
        {
            // AttributeValue13 is at DispId 43 (30 + 13).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
            get;
            // The put shares DispId 43 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(43)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue14 parameter.</summary>
        [DispId(44)]
        public virtual extern uint AttributeValue14
        {
            // AttributeValue14 is at DispId 44 (30 + 14).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
            get;
            // The put shares DispId 44 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(44)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue15 parameter.</summary>
        [DispId(45)]
        public virtual extern uint AttributeValue15
        {
            // AttributeValue15 is at DispId 45 (30 + 15).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
            get;
            // The put shares DispId 45 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue16 parameter.</summary>
        [DispId(46)]
        public virtual extern uint AttributeValue16
        {
            // AttributeValue16 is at DispId 46 (30 + 16).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
            get;
            // The put shares DispId 46 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(46)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue17 parameter.</summary>
        [DispId(47)]
        public virtual extern uint AttributeValue17
        {
            // AttributeValue17 is at DispId 47 (30 + 17).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
            get;
            // The put shares DispId 47 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(47)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue18 parameter.</summary>
        [DispId(48)]
        public virtual extern uint AttributeValue18
        {
            // AttributeValue18 is at DispId 48 (30 + 18).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(48)]
            get;
            // The put shares DispId 48 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(48)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue19 parameter.</summary>
        [DispId(49)]
        public virtual extern uint AttributeValue19
        {
            // AttributeValue19 is at DispId 49 (30 + 19).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(49)]
            get;
            // The put shares DispId 49 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets a value for the AttributeValue20 parameter.</summary>
        [DispId(50)]
        public virtual extern uint AttributeValue20
        {
            // AttributeValue20 is at DispId 50. The next id, 51, starts GeometrySelection1.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
            get;
            // The put shares DispId 50 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] [param: In]
            set;
        }
        
        /// <summary>Sets the selected Geometry object to GEOMETRY SCOPE attribute 1.</summary>
        [DispId(51)]
        public virtual extern object GeometrySelection1
        {
            // GeometrySelectionN is put-only, at DispId 50 + N. The argument is marshalled as
            // IDispatch, so it must be a COM object exposing IDispatch. Reading a selection back
            // goes through GetAttributeGeomSelection or GeometrySelectionByNameN.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>Sets the selected Geometry object to GEOMETRY SCOPE attribute 2.</summary>
        [DispId(52)]
        public virtual extern object GeometrySelection2
        {
            // GeometrySelection2 is a put-only IDispatch property at DispId 52 (50 + 2).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>Sets the selected Geometry object to GEOMETRY SCOPE attribute 3.</summary>
        [DispId(53)]
        public virtual extern object GeometrySelection3
        {
            // GeometrySelection3 is a put-only IDispatch property at DispId 53 (50 + 3).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>Sets the selected Geometry object to GEOMETRY SCOPE attribute 4.</summary>
        [DispId(54)]
        public virtual extern object GeometrySelection4
        {
            // GeometrySelection4 is a put-only IDispatch property at DispId 54 (50 + 4).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>Sets the selected Geometry object to GEOMETRY SCOPE attribute 5.</summary>
        [DispId(55)]
        public virtual extern object GeometrySelection5
        {
            // GeometrySelection5 is a put-only IDispatch property at DispId 55 (50 + 5).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>Sets the selected Geometry object to GEOMETRY SCOPE attribute 6.</summary>
        [DispId(56)]
        public virtual extern object GeometrySelection6
        {
            // GeometrySelection6 is a put-only IDispatch property at DispId 56 (50 + 6).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>Sets the selected Geometry object to GEOMETRY SCOPE attribute 7.</summary>
        [DispId(57)]
        public virtual extern object GeometrySelection7
        {
            // GeometrySelection7 is a put-only IDispatch property at DispId 57 (50 + 7).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>Sets the selected Geometry object to GEOMETRY SCOPE attribute 8.</summary>
        [DispId(58)]
        public virtual extern object GeometrySelection8
        {
            // GeometrySelection8 is a put-only IDispatch property at DispId 58 (50 + 8).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>Sets the selected Geometry object to GEOMETRY SCOPE attribute 9.</summary>
        [DispId(59)]
        public virtual extern object GeometrySelection9
        {
            // GeometrySelection9 is a put-only IDispatch property at DispId 59 (50 + 9).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>Sets the selected Geometry object to GEOMETRY SCOPE attribute 10.</summary>
        [DispId(60)]
        public virtual extern object GeometrySelection10
        {
            // GeometrySelection10 is a put-only IDispatch property at DispId 60. It is the last of
            // the series.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>Gets or sets the LOAD CASE selection of the object to scope the 1st attribute on.</summary>
        [DispId(61)]
        public virtual extern uint LoadCaseSelection1
        {
            // The LoadCaseSelectionN properties use DispId 60 + N, so N = 1 gives 61 and N = 10
            // gives 70. GetAttributeLoadCaseSelection returns the same uint type by index.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
            get;
            // The put passes the uint by value and shares DispId 61 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the LOAD CASE selection of the object to scope the 2nd attribute on.</summary>
        [DispId(62)]
        public virtual extern uint LoadCaseSelection2
        {
            // LoadCaseSelection2 is at DispId 62 (60 + 2).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
            get;
            // The put shares DispId 62 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the LOAD CASE selection of the object to scope the 3rd attribute on.</summary>
        [DispId(63)]
        public virtual extern uint LoadCaseSelection3
        {
            // LoadCaseSelection3 is at DispId 63 (60 + 3).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
            get;
            // The put shares DispId 63 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the LOAD CASE selection of the object to scope the 4th attribute on.</summary>
        [DispId(64)]
        public virtual extern uint LoadCaseSelection4
        {
            // LoadCaseSelection4 is at DispId 64 (60 + 4).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(64)]
            get;
            // The put shares DispId 64 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the LOAD CASE selection of the object to scope the 5th attribute on.</summary>
        [DispId(65)]
        public virtual extern uint LoadCaseSelection5
        {
            // LoadCaseSelection5 is at DispId 65 (60 + 5).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
            get;
            // The put shares DispId 65 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the LOAD CASE selection of the object to scope the 6th attribute on.</summary>
        [DispId(66)]
        public virtual extern uint LoadCaseSelection6
        {
            // LoadCaseSelection6 is at DispId 66 (60 + 6).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
            get;
            // The put shares DispId 66 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the LOAD CASE selection of the object to scope the 7th attribute on.</summary>
        [DispId(67)]
        public virtual extern uint LoadCaseSelection7
        {
            // LoadCaseSelection7 is at DispId 67 (60 + 7).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
            get;
            // The put shares DispId 67 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(67)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the LOAD CASE selection of the object to scope the 8th attribute on.</summary>
        [DispId(68)]
        public virtual extern uint LoadCaseSelection8
        {
            // LoadCaseSelection8 is at DispId 68 (60 + 8).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
            get;
            // The put shares DispId 68 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] [param: In]
            set;
        }
        
        /// <summary>Gets or sets the LOAD CASE selection of the object to scope the 9th attribute on.</summary>
        [DispId(69)]
        public virtual extern uint LoadCaseSelection9
        {
            // LoadCaseSelection9 is at DispId 69 (60 + 9).
            [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
            get;
            // The put shares DispId 69 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(69)] [param: In]
            set;
        }

        /// <summary>Gets or sets the LOAD CASE selection of the object to scope the 10th attribute on.</summary>
        [DispId(70)]
        public virtual extern uint LoadCaseSelection10
        {
            // LoadCaseSelection10 is at DispId 70. The next id, 71, is Images, which is declared
            // out of id order further down.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
            get;
            // The put shares DispId 70 with the getter.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] [param: In]
            set;
        }

        /// <summary>Returns the Num Attributes for AttributeGroup.</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        public virtual extern int GetNumAttribututes();
        
        /// <summary>Returns the AttributeGroup Type property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetGroupType();
        
        /// <summary>Returns the AttributeGroup SubType property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetGroupSubtype();
        
        /// <summary>Returns the Attribute Name property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAttributeName([In] int index);
        
        /// <summary>Returns the Attribute Value property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAttributeValue([In] int index);
        
        /// <summary>Returns the Attribute ValueDataType property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAttributeValueDataType([In] int index);

        /// <summary>Returns the Geometry Selection of the selected index.</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAttributeGeomSelection([In] int index);
        
        /// <summary>Returns the Load Case Selection of the selected index.</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(108)]
        public virtual extern uint GetAttributeLoadCaseSelection([In] int index);
        
        /// <summary>Returns the Attribute Application property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAttributeApplication([In] int index);
        
        /// <summary>Returns the Attribute Id property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        public virtual extern int GetAttributeId([In] int index);
        
        /// <summary>Returns true if the selected index has a geometry selection</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
        public virtual extern bool getHasGeometrySelection([In] int index);
        
        /// <summary>Returns the geometry selection type of the selected index as string</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getGeometrySelection([In] int index);

        /// <summary>Adds a comment object</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        /// <summary>Adds a figure object</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        /// <summary>Adds an image object</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(115)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>Returns the list of images in the DataModel</summary>
        [DispId(71)]
        public virtual extern object Images
        {
            // Images holds DispId 71, which sits between the load-case and scope-method ranges
            // even though it is declared after the methods. Dispatch goes by id, so declaration
            // position does not matter but the number does.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>Gets a value from corresponding index AttributeValue in the user supplied units</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(116)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAttributeDisplayUnits([In] int index);

        /// <summary>Returns the unit type of the Attribute for a dispid</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        
        /// <summary>Returns the unit type (as string) of the Attribute for a dispid</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);

        /// <summary>Returns the Attribute parameter name for a dispid</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(119)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        
        /// <summary>Gets a value of Tag collection in Engineering Data object</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        
        /// <summary>Sets a value of Tag collection in Engineering Data object</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>Adds an entry to the Tag collection in Engineering Data object</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10003)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>Removes an entry from the Tag collection in Engineering Data object</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10004)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>Check if a tag is in use in the Engineering Data object</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>Gets the number of entries in the Tag collection in Engineering Data object</summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            // TagCount is read-only and a uint, matching the uint index taken by get_Tag. Indexes
            // are therefore compared unsigned and cannot be negative.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)]
            get;
        }
    }
}
