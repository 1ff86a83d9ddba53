/*
 * Declares shared value types for this interop layer: integer-backed enums for transforms, sketch
 * constraints and solver status, wire tools, winding, cross sections, and change and display
 * kinds, plus small structs holding point pairs and an edge set. None of it holds state or
 * behavior. Each enum's integer values and each struct's field order are what gets exchanged, so
 * renumbering a member or reordering fields changes meaning, not just a name.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop
{
	namespace agmTypes
	{
		/// <summary>
		/// Every member is numbered explicitly from 0 to 21 with no gaps. Inserting a member in the
		/// middle would not shift the others, but the existing integers must stay as they are.
		/// </summary>
		public enum melvirenXFormType
		{
			MELVIREN_XFORM_NONE = 0,
			MELVIREN_XFORM_X_OFFSET = 1,
			MELVIREN_XFORM_Y_OFFSET = 2,
			MELVIREN_XFORM_Z_OFFSET = 3,
			MELVIREN_XFORM_X_ROTATE = 4,
			MELVIREN_XFORM_Y_ROTATE = 5,
			MELVIREN_XFORM_Z_ROTATE = 6,
			MELVIREN_XFORM_EDGE_ROTATE = 7,
			MELVIREN_XFORM_X_ALIGN_BASE = 8,
			MELVIREN_XFORM_GLOBAL_X_OFFSET = 9,
			MELVIREN_XFORM_GLOBAL_Y_OFFSET = 10,
			MELVIREN_XFORM_GLOBAL_Z_OFFSET = 11,
			MELVIREN_XFORM_GLOBAL_X_ROTATE = 12,
			MELVIREN_XFORM_GLOBAL_Y_ROTATE = 13,
			MELVIREN_XFORM_GLOBAL_Z_ROTATE = 14,
			MELVIREN_XFORM_MOVE_UP = 15,
			MELVIREN_XFORM_MOVE_DOWN = 16,
			MELVIREN_XFORM_REMOVE = 17,
			MELVIREN_XFORM_X_ALIGN_GLOBAL = 18,
			MELVIREN_XFORM_X_ALIGN_EDGE = 19,
			MELVIREN_XFORM_REVERSE_Z = 20,
			MELVIREN_XFORM_FLIP_XY = 21
		}
		/// <summary>
		/// Implicit values give No = 0 and Yes = 1, so default(melvirenYN) is No.
		/// </summary>
		public enum melvirenYN
		{
			No,
			Yes
		}
		/// <summary>
		/// Sequential layout keeps S before E in memory in declaration order; swapping the fields
		/// changes which point lands at each offset.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct idlDatumPoint3dRep
		{
			public idldsgelib.idlDSGePoint3d S;
			public idldsgelib.idlDSGePoint3d E;
		}
		/// <summary>
		/// Same shape as idlDatumPoint3dRep but built on idlDSGePoint3df, so the two are not
		/// interchangeable in memory even though their fields share names.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct idlDatumPoint3dfRep
		{
			public idldsgelib.idlDSGePoint3df S;
			public idldsgelib.idlDSGePoint3df E;
		}
		//Constraint (sketch) related enums
		public enum g_status
		{
			/// <summary>
			/// The hex values run 0x0 through 0x8 consecutively and are not distinct bits (0x3
			/// equals 0x1 | 0x2), so treat them as single states, never as combinable flags.
			/// </summary>
			MELVIREN_G_UNKNOWN = 0x0,
			MELVIREN_G_FIXED = 0x1,
			MELVIREN_G_FROZEN = 0x2,
			MELVIREN_G_OVER_DEFINED = 0x3,
			MELVIREN_G_NON_ALGEBRAIC = 0x4,
			MELVIREN_G_NOT_CONSISTENT = 0x5,
			MELVIREN_G_NOT_CHANGED = 0x6,
			MELVIREN_G_WELL_DEFINED = 0x7,
			MELVIREN_G_UNDER_DEFINED = 0x8
		}
		/// <summary>
		/// Numbering has gaps, with nothing at 1, 2, 20 to 30 or 38 to 49, so casting an arbitrary
		/// int can yield a value with no named member; Enum.IsDefined detects that.
		/// </summary>
		public enum melviren_constraint_type
		{
			MELVIREN_NONE = 0,
			MELVIREN_ENDPOINT = 3,
			MELVIREN_FIXED_BNDRY = 4,
			MELVIREN_FIXED = 5,
			MELVIREN_HORIZONTAL = 6,
			MELVIREN_VERTICAL = 7,
			MELVIREN_PERPENDICULAR = 8,
			MELVIREN_TANGENT = 9,
			MELVIREN_COINCIDENT = 10,
			MELVIREN_MIDPOINT = 11,
			MELVIREN_SYMMETRY = 12,
			MELVIREN_PARALLEL = 13,
			MELVIREN_CONCENTRIC = 14,
			MELVIREN_EQUAL_RADIUS = 15,
			MELVIREN_EQUAL_LENGTH = 16,
			MELVIREN_EQUAL_DISTANCE = 17,
			MELVIREN_CENTER = 18,
			MELVIREN_PATTERN = 19,
			MELVIREN_DIM_HORIZONTAL = 31,
			MELVIREN_DIM_VERTICAL = 32,
			MELVIREN_DIM_DISTANCE = 33,
			MELVIREN_DIM_RADIUS = 34,
			MELVIREN_DIM_DIAMETER = 35,
			MELVIREN_DIM_ANGLE = 36,
			MELVIREN_DIM_VALUE = 37,
			MELVIREN_ALL = 50,
			MELVIREN_CON_ALL = 51,
			MELVIREN_DIM_ALL = 52,
			MELVIREN_COINCIDENT_POINT = 53,
			MELVIREN_IDENTICAL = 54,
			MELVIREN_HANDLE = 55,
			MELVIREN_HANDLE2 = 56
		}
		public enum melvirenWireToolType
		{
			MELVIREN_WIRETOOL_SPLIT = 0,
			/// <summary>
			/// Takes the value 1 implicitly.
			/// </summary>
			MELVIREN_WIRETOOL_SHEET
		}
		/// <summary>
		/// There is no StructLayout attribute, but C# structs default to sequential layout, so
		/// nEdges precedes edges in memory.
		/// </summary>
		public struct matchingEdgeSet
		{
			public int nEdges;
			public uint edges;
		}
		public enum windingRouting
		{
			/// <summary>
			/// Starting at -1 makes WR_LINEAR 0, WR_CW 1, WR_CCW 2 and WR_ARC 3. As a result
			/// default(windingRouting) is WR_LINEAR, not WR_UNKNOWN.
			/// </summary>
			WR_UNKNOWN = -1,
			WR_LINEAR,
			WR_CW,
			WR_CCW,
			WR_ARC
		}
		public enum windingPCSType
		{
			/// <summary>
			/// Here too the zero default is WCS_RECT rather than the unknown marker.
			/// </summary>
			WCS_UNKNOWN = -1,
			WCS_RECT = 0,
			WCS_TRAP = 1
		}

		/// <summary>
		/// Values run 0 to 6 implicitly. The trailing comma after postSelNoHighlight is legal and
		/// adds no member.
		/// </summary>
		public enum drawStyle
		{
			drawNormal,          // AGraphic Layer IDs
			drawHighlight,
			drawSelected,
			drawReferenced,
			postSelected,        // Tombstone feature Layer IDs
			tombSelected,
			postSelNoHighlight,  // AGraph Layer id.

		}

		/// <summary>
		/// After CS_NONE = 0 the members count up implicitly and end with CS_USER = 14. Adding a
		/// member anywhere before CS_USER renumbers everything after it.
		/// </summary>
		public enum crossSectionType
		{
			CS_NONE = 0,
			CS_RECT,
			CS_QUAD,
			CS_CSOLID,
			CS_CTUBE,
			CS_CHANNEL,
			CS_ZEE,
			CS_ELL,
			CS_IBEAM,
			CS_TEE,
			CS_UNDEFINED,
			CS_HAT,
			CS_HRECT,
			CS_ASEC,
			CS_USER

		}
		public enum featureChangeType
		{

			NO_CHANGE,
			PARAMETER_CHANGE,
			TYPE_CHANGE,
			NAME_CHANGE,
			TOTAL_CHANGE
		}

		public enum csOffsetType
		{
			CS_CENTROID,
			CS_SHEAR_CENTER,
			CS_ORIGIN,
			CS_USER_DEFINED
		}

		/// <summary>
		/// Implicit values run 0 through 8, so the only way to add a member without renumbering
		/// existing ones is to append it at the end.
		/// </summary>
		public enum displayChangeType
		{
			NOCHANGE,              // Geometry flags haven't changed
			FULLCHANGE,
			FACETS_GOOD,
			PRINTPREVIEW,
			FACETS_AND_DRAWABLES_GOOD,
			ENTITY_SHOWN_OR_HIDDEN,
			VISIBLE_BOX_CHANGED,
			LINE_BODY_DISPLAY_MODE,
			VERTEX_DISPLAY
		}
	}
}
