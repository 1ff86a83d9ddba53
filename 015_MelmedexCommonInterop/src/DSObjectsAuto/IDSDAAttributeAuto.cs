using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// Interface IDSDAAttributeAuto.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("1ed7cc9c-6ec8-4888-9ced-aef0dd4a1821")]
	public interface IDSDAAttributeAuto
	{
		#region IDAAttribute Members

		/// <summary>
		/// Members of a dual interface bind through the vtable in declaration order, so reordering,
		/// inserting or removing a member shifts every later slot and breaks early-bound callers.
		/// Late-bound callers use the DispId values instead, which is why each value must stay
		/// paired with its member.
		/// </summary>
		[DispId(1)]
		string Name
		{
			// The accessor repeats the property's DispId so the getter and setter map to one
			// dispatch member. A different id on one accessor would split the property in two for
			// late-bound callers.
			[DispId(1)]
			get;
			[DispId(1)]
			set;
		}

		/// <summary>
		/// const int DISPID_ID = 2;
		/// </summary>
		[DispId(2)]
		int ID
		{
			// This property is read-only on this interface, so callers cannot assign the
			// identifier through it.
			[DispId(2)]
			get;
		}

		/// <summary>
		/// const int DISPID_CLASS = 3;
		/// </summary>
		[DispId(3)]
		int Class
		{
			[DispId(3)]
			get;
		}

		/// <summary>
		/// const int DISPID_PARENT = 4;
		/// </summary>
		[DispId(4)]
		object Parent
		{
			// The returned object is marshalled as an IDispatch pointer, so early-bound callers
			// get a runtime callable wrapper that must be cast or called late-bound to reach its
			// members.
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// const int DISPID_CHILDREN = 5;
		/// </summary>
		[DispId(5)]
		object Children
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// const int DISPID_PARAMETERS = 6;
		/// </summary>
		[DispId(6)]
		object Parameters
		{
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// const int DISPID_STATE = 7;
		/// </summary>
		[DispId(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			// The state comes back as the interop enum type. Numeric values outside its declared
			// members still pass through unchecked.
			[DispId(7)]
			get;
		}

		/// <summary>
		/// const int DISPID_PARAMETER_SET = 8;
		/// </summary>
		[DispId(8)]
		object ParameterSet
		{
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// const int DISPID_SUPPRESSED = 11;
		/// </summary>
		[DispId(11)]
		bool Suppressed
		{
			// The getter and setter share DispId 11. DispIds 9 and 10 are not used in this
			// interface.
			[DispId(11)]
			get;
			[DispId(11)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTEGROUP_NAME = 12;
		/// </summary>
		[DispId(12)]
		string AttributeGroupName
		{
			// The string crosses the boundary as a BSTR. A null managed string arrives on the
			// native side as a null BSTR, not as an empty one.
			[DispId(12)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(12)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTEGROUP_TYPE = 13;
		/// </summary>
		[DispId(13)]
		uint AttributeGroupType
		{
			// The group type is an unsigned 32-bit number here, while GetGroupType returns a
			// string. The two forms are separate members with separate DispIds.
			[DispId(13)]
			get;
			[DispId(13)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTEGROUP_SUBTYPE = 14;
		/// </summary>
		[DispId(14)]
		uint AttributeGroupSubtype
		{
			[DispId(14)]
			get;
			[DispId(14)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOM_SCOPE_METHOD_1 = 72;
		/// </summary>
		[DispId(72)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod1
		{
			// DispIds 72 to 81 form a numbered block of ten, one per slot: slot 1 is 72 and slot
			// 10 is 81. They are declared before the 21 to 60 block, and the vtable follows
			// declaration order, not DispId order.
			[DispId(72)]
			get;
			[DispId(72)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOM_SCOPE_METHOD_2 = 73;
		/// </summary>
		[DispId(73)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod2
		{
			[DispId(73)]
			get;
			[DispId(73)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOM_SCOPE_METHOD_3 = 74;
		/// </summary>
		[DispId(74)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod3
		{
			[DispId(74)]
			get;
			[DispId(74)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOM_SCOPE_METHOD_4 = 75;
		/// </summary>
		[DispId(75)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod4
		{
			[DispId(75)]
			get;
			[DispId(75)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOM_SCOPE_METHOD_5 = 76;
		/// </summary>
		[DispId(76)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod5
		{
			[DispId(76)]
			get;
			[DispId(76)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOM_SCOPE_METHOD_6 = 77;
		/// </summary>
		[DispId(77)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod6
		{
			[DispId(77)]
			get;
			[DispId(77)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOM_SCOPE_METHOD_7 = 78;
		/// </summary>
		[DispId(78)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod7
		{
			[DispId(78)]
			get;
			[DispId(78)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOM_SCOPE_METHOD_8 = 79;
		/// </summary>
		[DispId(79)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod8
		{
			[DispId(79)]
			get;
			[DispId(79)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOM_SCOPE_METHOD_9 = 80;
		/// </summary>
		[DispId(80)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod9
		{
			[DispId(80)]
			get;
			[DispId(80)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOM_SCOPE_METHOD_10 = 81;
		/// </summary>
		[DispId(81)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryScopeMethod10
		{
			[DispId(81)]
			get;
			[DispId(81)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_BY_NAME_1 = 82;
		/// </summary>
		[DispId(82)]
		uint GeometrySelectionByName1
		{
			// Slots 1 to 10 map to DispIds 82 to 91, so slot n is 81 + n. For example, slot 4 is
			// 85.
			[DispId(82)]
			get;
			[DispId(82)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_BY_NAME_2 = 83;
		/// </summary>
		[DispId(83)]
		uint GeometrySelectionByName2
		{
			[DispId(83)]
			get;
			[DispId(83)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_BY_NAME_3 = 84;
		/// </summary>
		[DispId(84)]
		uint GeometrySelectionByName3
		{
			[DispId(84)]
			get;
			[DispId(84)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_BY_NAME_4 = 85;
		/// </summary>
		[DispId(85)]
		uint GeometrySelectionByName4
		{
			[DispId(85)]
			get;
			[DispId(85)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_BY_NAME_5 = 86;
		/// </summary>
		[DispId(86)]
		uint GeometrySelectionByName5
		{
			[DispId(86)]
			get;
			[DispId(86)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_BY_NAME_6 = 87;
		/// </summary>
		[DispId(87)]
		uint GeometrySelectionByName6
		{
			[DispId(87)]
			get;
			[DispId(87)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_BY_NAME_7 = 88;
		/// </summary>
		[DispId(88)]
		uint GeometrySelectionByName7
		{
			[DispId(88)]
			get;
			[DispId(88)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_BY_NAME_8 = 89;
		/// </summary>
		[DispId(89)]
		uint GeometrySelectionByName8
		{
			[DispId(89)]
			get;
			[DispId(89)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_BY_NAME_9 = 90;
		/// </summary>
		[DispId(90)]
		uint GeometrySelectionByName9
		{
			[DispId(90)]
			get;
			[DispId(90)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_BY_NAME_10 = 91;
		/// </summary>
		[DispId(91)]
		uint GeometrySelectionByName10
		{
			[DispId(91)]
			get;
			[DispId(91)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_NAME_1 = 21;
		/// </summary>
		[DispId(21)]
		string AttributeName1
		{
			// Attribute names occupy DispIds 21 to 30, so slot n is 20 + n. Slot 10 is 30, which
			// sits right before the value block.
			[DispId(21)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(21)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_NAME_2 = 22;
		/// </summary>
		[DispId(22)]
		string AttributeName2
		{
			[DispId(22)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(22)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_NAME_3 = 23;
		/// </summary>
		[DispId(23)]
		string AttributeName3
		{
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(23)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_NAME_4 = 24;
		/// </summary>
		[DispId(24)]
		string AttributeName4
		{
			[DispId(24)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(24)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_NAME_5 = 25;
		/// </summary>
		[DispId(25)]
		string AttributeName5
		{
			[DispId(25)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(25)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_NAME_6 = 26;
		/// </summary>
		[DispId(26)]
		string AttributeName6
		{
			[DispId(26)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(26)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_NAME_7 = 27;
		/// </summary>
		[DispId(27)]
		string AttributeName7
		{
			[DispId(27)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(27)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_NAME_8 = 28;
		/// </summary>
		[DispId(28)]
		string AttributeName8
		{
			[DispId(28)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(28)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_NAME_9 = 29;
		/// </summary>
		[DispId(29)]
		string AttributeName9
		{
			[DispId(29)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(29)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_NAME_10 = 30;
		/// </summary>
		[DispId(30)]
		string AttributeName10
		{
			[DispId(30)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(30)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_1 = 31;
		/// </summary>
		[DispId(31)]
		string AttributeValue1
		{
			// String values cover slots 1 to 10 at DispIds 31 to 40, so slot n is 30 + n. Slots 11
			// to 20 continue the same numbering with a different type.
			[DispId(31)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(31)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_2 = 32;
		/// </summary>
		[DispId(32)]
		string AttributeValue2
		{
			[DispId(32)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(32)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_3 = 33;
		/// </summary>
		[DispId(33)]
		string AttributeValue3
		{
			[DispId(33)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(33)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_4 = 34;
		/// </summary>
		[DispId(34)]
		string AttributeValue4
		{
			[DispId(34)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(34)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_5 = 35;
		/// </summary>
		[DispId(35)]
		string AttributeValue5
		{
			[DispId(35)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(35)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_6 = 36;
		/// </summary>
		[DispId(36)]
		string AttributeValue6
		{
			[DispId(36)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(36)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_7 = 37;
		/// </summary>
		[DispId(37)]
		string AttributeValue7
		{
			[DispId(37)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(37)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_8 = 38;
		/// </summary>
		[DispId(38)]
		string AttributeValue8
		{
			[DispId(38)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(38)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_9 = 39;
		/// </summary>
		[DispId(39)]
		string AttributeValue9
		{
			[DispId(39)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(39)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_10 = 40;
		/// </summary>
		[DispId(40)]
		string AttributeValue10
		{
			[DispId(40)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(40)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_11 = 41;
		/// </summary>
		[DispId(41)]
		uint AttributeValue11
		{
			// From slot 11 on, attribute values are unsigned integers rather than BSTRs, at
			// DispIds 41 to 50. A caller iterating all twenty slots must switch type at slot 11.
			[DispId(41)]
			get;
			[DispId(41)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_12 = 42;
		/// </summary>
		[DispId(42)]
		uint AttributeValue12
		{
			[DispId(42)]
			get;
			[DispId(42)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_13 = 43;
		/// </summary>
		[DispId(43)]
		uint AttributeValue13
		{
			[DispId(43)]
			get;
			[DispId(43)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_14 = 44;
		/// </summary>
		[DispId(44)]
		uint AttributeValue14
		{
			[DispId(44)]
			get;
			[DispId(44)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_15 = 45;
		/// </summary>
		[DispId(45)]
		uint AttributeValue15
		{
			[DispId(45)]
			get;
			[DispId(45)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_16 = 46;
		/// </summary>
		[DispId(46)]
		uint AttributeValue16
		{
			[DispId(46)]
			get;
			[DispId(46)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_17 = 47;
		/// </summary>
		[DispId(47)]
		uint AttributeValue17
		{
			[DispId(47)]
			get;
			[DispId(47)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_18 = 48;
		/// </summary>
		[DispId(48)]
		uint AttributeValue18
		{
			[DispId(48)]
			get;
			[DispId(48)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_19 = 49;
		/// </summary>
		[DispId(49)]
		uint AttributeValue19
		{
			[DispId(49)]
			get;
			[DispId(49)]
			set;

		}

		/// <summary>
		/// const int DISPID_ATTRIBUTE_VALUE_20 = 50;
		/// </summary>
		[DispId(50)]
		uint AttributeValue20
		{
			[DispId(50)]
			get;
			[DispId(50)]
			set;

		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_1 = 51;
		/// </summary>
		[DispId(51)]
		object GeometrySelection1
		{
			// This property is write-only. The object must be passed as an IDispatch pointer, and
			// it cannot be read back through this member. Reads go through getGeometrySelection by
			// index.
			[DispId(51)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_2 = 52;
		/// </summary>
		[DispId(52)]
		object GeometrySelection2
		{
			[DispId(52)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_3 = 53;
		/// </summary>
		[DispId(53)]
		object GeometrySelection3
		{
			[DispId(53)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_4 = 54;
		/// </summary>
		[DispId(54)]
		object GeometrySelection4
		{
			[DispId(54)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_5 = 55;
		/// </summary>
		[DispId(55)]
		object GeometrySelection5
		{
			[DispId(55)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_6 = 56;
		/// </summary>
		[DispId(56)]
		object GeometrySelection6
		{
			[DispId(56)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_7 = 57;
		/// </summary>
		[DispId(57)]
		object GeometrySelection7
		{
			[DispId(57)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_8 = 58;
		/// </summary>
		[DispId(58)]
		object GeometrySelection8
		{
			[DispId(58)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_9 = 59;
		/// </summary>
		[DispId(59)]
		object GeometrySelection9
		{
			[DispId(59)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// const int DISPID_GEOMETRY_SELECTION_10 = 60;
		/// </summary>
		[DispId(60)]
		object GeometrySelection10
		{
			[DispId(60)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// const int DISPID_LOAD_CASE_SELECTION_1 = 61;
		/// </summary>
		[DispId(61)]
		uint LoadCaseSelection1
		{
			// Load-case slots 1 to 10 map to DispIds 61 to 70, so slot n is 60 + n. DispId 71
			// after them belongs to Images.
			[DispId(61)]
			get;
			[DispId(61)]
			set;

		}

		/// <summary>
		/// const int DISPID_LOAD_CASE_SELECTION_2 = 62;
		/// </summary>
		[DispId(62)]
		uint LoadCaseSelection2
		{
			[DispId(62)]
			get;
			[DispId(62)]
			set;

		}

		/// <summary>
		/// const int DISPID_LOAD_CASE_SELECTION_3 = 63;
		/// </summary>
		[DispId(63)]
		uint LoadCaseSelection3
		{
			[DispId(63)]
			get;
			[DispId(63)]
			set;

		}

		/// <summary>
		/// const int DISPID_LOAD_CASE_SELECTION_4 = 64;
		/// </summary>
		[DispId(64)]
		uint LoadCaseSelection4
		{
			[DispId(64)]
			get;
			[DispId(64)]
			set;

		}

		/// <summary>
		/// const int DISPID_LOAD_CASE_SELECTION_5 = 65;
		/// </summary>
		[DispId(65)]
		uint LoadCaseSelection5
		{
			[DispId(65)]
			get;
			[DispId(65)]
			set;

		}

		/// <summary>
		/// const int DISPID_LOAD_CASE_SELECTION_6 = 66;
		/// </summary>
		[DispId(66)]
		uint LoadCaseSelection6
		{
			[DispId(66)]
			get;
			[DispId(66)]
			set;

		}

		/// <summary>
		/// const int DISPID_LOAD_CASE_SELECTION_7 = 67;
		/// </summary>
		[DispId(67)]
		uint LoadCaseSelection7
		{
			[DispId(67)]
			get;
			[DispId(67)]
			set;

		}

		/// <summary>
		/// const int DISPID_LOAD_CASE_SELECTION_8 = 68;
		/// </summary>
		[DispId(68)]
		uint LoadCaseSelection8
		{
			[DispId(68)]
			get;
			[DispId(68)]
			set;

		}

		/// <summary>
		/// const int DISPID_LOAD_CASE_SELECTION_9 = 69;
		/// </summary>
		[DispId(69)]
		uint LoadCaseSelection9
		{
			[DispId(69)]
			get;
			[DispId(69)]
			set;

		}

		/// <summary>
		/// const int DISPID_LOAD_CASE_SELECTION_10 = 70;
		/// </summary>
		[DispId(70)]
		uint LoadCaseSelection10
		{
			[DispId(70)]
			get;
			[DispId(70)]
			set;

		}

		#endregion

		#region IDSDAAttribute Members

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_NUM_ATTRIBUTES = 101;
		/// </summary>
		[DispId(101)]
		int GetNumAttribututes();

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_GROUP_TYPE = 102;
		/// </summary>
		[DispId(102)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGroupType();

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_GROUP_SUBTYPE = 103;
		/// </summary>
		[DispId(103)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGroupSubtype();

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_ATTRIBUTE_NAME = 104;
		/// </summary>
		[DispId(104)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAttributeName(int index);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_ATTRIBUTE_VALUE = 105;
		/// </summary>
		[DispId(105)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAttributeValue(int index);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_ATTRIBUTE_VALUE_DATA_TYPE = 106;
		/// </summary>
		[DispId(106)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAttributeValueDataType(int index);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_ATTRIBUTE_GEOM_SELECTION = 107;
		/// </summary>
		[DispId(107)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAttributeGeomSelection(int index);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_ATTRIBUTE_LOAD_CASE_SELECTION = 108;
		/// </summary>
		[DispId(108)]
		uint GetAttributeLoadCaseSelection(int index);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_ATTRIBUTE_APPLICATION = 109;
		/// </summary>
		[DispId(109)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAttributeApplication(int index);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_ATTRIBUTE_ID = 110;
		/// </summary>
		[DispId(110)]
		int GetAttributeId(int index);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_HAS_GEOMETRY_SELECTION = 111;
		/// </summary>
		[DispId(111)]
		bool getHasGeometrySelection(int index);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_GEOMETRY_SELECTION = 112;
		/// </summary>
		[DispId(112)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getGeometrySelection(int index);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_ADD_COMMENT = 113;
		/// </summary>
		[DispId(113)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_ADD_FIGURE = 114;
		/// </summary>
		[DispId(114)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_ADD_IMAGE = 115;
		/// </summary>
		[DispId(115)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_IMAGES = 71;
		/// </summary>
		[DispId(71)]

		object Images
		{
			// Images uses DispId 71, which falls inside the numbered property range, while its
			// declaration sits among the 1xx methods. Its vtable slot follows this position, not
			// the DispId.
			[DispId(71)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_ATTRIBUTE_DISPLAY_UNITS = 116;
		/// </summary>
		[DispId(116)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAttributeDisplayUnits(int index);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_UNIT_TYPE_BY_DISPID = 117;
		/// </summary>
		[DispId(117)]
		int get_UnitTypeByDispid(int dispid);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_UNIT_STRING_BY_DISPID = 118;
		/// </summary>
		[DispId(118)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_UnitStringByDispid(int dispid);

		/// <summary>
		/// const int DISPID_IDSDAATTRIBUTE_GET_PARAM_NAME_BY_DISPID = 119;
		/// </summary>
		[DispId(119)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ParamNameByDispid(int dispid);

		#endregion

		#region IDSDAObject Members

		/// <summary>
		/// get_Tag and set_Tag are declared as plain methods sharing DispId 10006, so late-bound
		/// callers see one indexed Tag property. Early-bound callers call two vtable slots, in this
		/// order. The index is unsigned, so negative values cannot be passed.
		/// </summary>
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag(uint index);

		/// <summary>
		/// const int DISPID_Property__upSet = 10006;
		/// </summary>
		[DispId(10006)]
		void set_Tag(uint index, [MarshalAs(UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// const int DISPID_AddTag = 10003;
		/// </summary>
		[DispId(10003)]
		void AddTag([MarshalAs(UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// const int DISPID_RemoveTag = 10004;
		/// </summary>
		[DispId(10004)]
		void RemoveTag([MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		/// <summary>
		/// const int DISPID_IsTagUsed = 10005;
		/// </summary>
		[DispId(10005)]
		bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		/// <summary>
		/// const int DISPID_TagCount = 10002;
		/// </summary>
		/// <returns>System.UInt32.</returns>
		[DispId(10002)]
		uint TagCount
		{
			// TagCount is unsigned and read-only. It gives the count for the uint index used by
			// get_Tag and set_Tag, with valid indexes depending on the native implementation.
			[DispId(10002)]
			get;

		}

		#endregion
	}

}
