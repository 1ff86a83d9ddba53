/*
 * Exposes a native symmetry group through a COM interface called through vtable slots. It covers
 * suppression, the defined state, visual expansion and sector counts, and node map recalculation
 * and retrieval. It also maps proto IDs to stage IDs and reports a stage count.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport]
	[Guid("16F752C8-D0AC-47EB-A325-0D9BBA28D222")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSSymmetryGroup
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void isSuppressed([In][Out] ref sbyte pbIsSuppressed);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSuppressedState([In] sbyte bIsSuppressed);

		/// <summary>
		/// Both values come back through ref arguments in one call, so the state and the error code
		/// are read together.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDefinedState([In][Out] ref eObjectState pVal, [In][Out] ref uint error);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getVisualExpansion([In][Out] ref int pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setVisualExpansion([In] int pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getVisualSectors([In][Out] ref int pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setVisualSectors([In] int pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void recalculateNodeMap();

		/// <summary>
		/// nNodes travels in both directions, and the four nint arguments are bare addresses, so
		/// the caller provides all four buffers and keeps them valid until the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getCyclicNodeMaps_BodyMeshIndices([In] uint envId, [In][Out] ref int nNodes, [In] nint pNodeIdx1, [In] nint pNodeIdx2, [In] nint pPartRefIds, [In] nint pBodyRefIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isMultiStage([In][Out] ref sbyte pbMultiStage);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void removeStageForProtoId([In] uint protoId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getStageForProtoId([In] uint protoId, [In][Out] ref uint stageId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setStageForProtoId([In] uint protoId, [In] uint stageId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getStageCount([In][Out] ref uint pVal);
	}
}
