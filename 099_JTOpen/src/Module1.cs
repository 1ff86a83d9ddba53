/*
 * Gathers static helpers for the partial class Module1. One group treats a wide-string object as
 * raw memory: the container, its compressed pair, its allocator and its string value all share one
 * address, so most accessors are plain pointer casts. The character helpers turn UTF-16 character
 * counts into byte counts (times two) for memmove, memcpy, AllocateBlock and DeallocateBlock. The
 * rest are managed helpers for native handles, entity type names, file and path names, assembly
 * loading from a parent folder, a global lock, and a closure test on a grid of surface vertices.
 */
using std;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using OblaLio.Geometry;
using OblaLio.Modeler;
using AllocatorBase = std.WideCharAllocator;
using BufferTypeBase = std.WideStringVal._Bxty;
using CompressedPairBase = std.WideStringPair;
using StringBase = std.WideStringVal;
using StringContainer = std.WideString;

internal partial class Module1
{
	/// <summary>
	/// Reads the first eight bytes at i as the native handle value. Zero means no object, so
	/// DestroyNativeObject runs only for a non-zero handle.
	/// </summary>
	internal unsafe static void ReleaseHandle(NativeHandle* i)
	{
		if (*(long*)i != 0L)
		{
			Module1.DestroyNativeObject(*(long*)i);
		}
	}

	/// <summary>
	/// Zeroes the handle so a later ReleaseHandle on the same slot does nothing. Returns the same
	/// pointer so the call can be chained.
	/// </summary>
	internal unsafe static NativeHandle* ClearHandle(NativeHandle* i)
	{
		*(long*)i = 0L;
		return i;
	}

	/// <summary>
	/// The test is a case-sensitive substring search anywhere in the text: "{\rtf1 ..." gives true,
	/// "RTF" gives false, and null or empty gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsRtfText(string text)
	{
		return text != null && text != string.Empty && text.Contains("rtf");
	}

	/// <summary>
	/// Maps each listed enum member to its own name spelled as a literal, for example JtkXTTORUS to
	/// "JtkXTTORUS". Any value with no case, including a cast integer, falls to the default and
	/// yields "UNKNOWN".
	/// </summary>
	internal static string GetJtkTypeIDString(JtkEntity.TypeID typeID)
	{
		string result;
		switch (typeID)
		{
		case JtkEntity.TypeID.JtkNONE:
			result = "JtkNONE";
			break;
		case JtkEntity.TypeID.JtkBREP:
			result = "JtkBREP";
			break;
		case JtkEntity.TypeID.JtkREGION:
			result = "JtkREGION";
			break;
		case JtkEntity.TypeID.JtkSHELL:
			result = "JtkSHELL";
			break;
		case JtkEntity.TypeID.JtkFACE:
			result = "JtkFACE";
			break;
		case JtkEntity.TypeID.JtkLOOP:
			result = "JtkLOOP";
			break;
		case JtkEntity.TypeID.JtkCOEDGE:
			result = "JtkCOEDGE";
			break;
		case JtkEntity.TypeID.JtkEDGE:
			result = "JtkEDGE";
			break;
		case JtkEntity.TypeID.JtkVERTEX:
			result = "JtkVERTEX";
			break;
		case JtkEntity.TypeID.JtkNURBSSURFACE:
			result = "JtkNURBSSURFACE";
			break;
		case JtkEntity.TypeID.JtkUVCURVE:
			result = "JtkUVCURVE";
			break;
		case JtkEntity.TypeID.JtkXYZCURVE:
			result = "JtkXYZCURVE";
			break;
		case JtkEntity.TypeID.JtkTRISTRIPSET:
			result = "JtkTRISTRIPSET";
			break;
		case JtkEntity.TypeID.JtkPOINTSET:
			result = "JtkPOINTSET";
			break;
		case JtkEntity.TypeID.JtkLINESTRIPSET:
			result = "JtkLINESTRIPSET";
			break;
		case JtkEntity.TypeID.JtkPOLYGONSET:
			result = "JtkPOLYGONSET";
			break;
		case JtkEntity.TypeID.JtkPOINT:
			result = "JtkPOINT";
			break;
		case JtkEntity.TypeID.JtkLIGHT:
			result = "JtkLIGHT";
			break;
		case JtkEntity.TypeID.JtkMATERIAL:
			result = "JtkMATERIAL";
			break;
		case JtkEntity.TypeID.JtkTRANSFORM:
			result = "JtkTRANSFORM";
			break;
		case JtkEntity.TypeID.JtkTEXIMAGE:
			result = "JtkTEXIMAGE";
			break;
		case JtkEntity.TypeID.JtkIMAGESTAMP:
			result = "JtkIMAGESTAMP";
			break;
		case JtkEntity.TypeID.JtkPROPERTY:
			result = "JtkPROPERTY";
			break;
		case JtkEntity.TypeID.JtkASSEMBLY:
			result = "JtkASSEMBLY";
			break;
		case JtkEntity.TypeID.JtkPART:
			result = "JtkPART";
			break;
		case JtkEntity.TypeID.JtkINSTANCE:
			result = "JtkINSTANCE";
			break;
		case JtkEntity.TypeID.JtkCLIENTDATA:
			result = "JtkCLIENTDATA";
			break;
		case JtkEntity.TypeID.JtkWIRE:
			result = "JtkWIRE";
			break;
		case JtkEntity.TypeID.JtkCADEXPORTER:
			result = "JtkCADEXPORTER";
			break;
		case JtkEntity.TypeID.JtkCADIMPORTER:
			result = "JtkCADIMPORTER";
			break;
		case JtkEntity.TypeID.JtkENTITYSTACK:
			result = "JtkENTITYSTACK";
			break;
		case JtkEntity.TypeID.JtkSTACK:
			result = "JtkSTACK";
			break;
		case JtkEntity.TypeID.JtkENTITYTABLE:
			result = "JtkENTITYTABLE";
			break;
		case JtkEntity.TypeID.JtkMOTIONEXPORTER:
			result = "JtkMOTIONEXPORTER";
			break;
		case JtkEntity.TypeID.JtkPARTTABLE:
			result = "JtkPARTTABLE";
			break;
		case JtkEntity.TypeID.JtkPROPERTYFILTER:
			result = "JtkPROPERTYFILTER";
			break;
		case JtkEntity.TypeID.JtkTRAVERSER:
			result = "JtkTRAVERSER";
			break;
		case JtkEntity.TypeID.JtkWREP:
			result = "JtkWREP";
			break;
		case JtkEntity.TypeID.JtkHARNESS:
			result = "JtkHARNESS";
			break;
		case JtkEntity.TypeID.JtkWREPWIRE:
			result = "JtkWREPWIRE";
			break;
		case JtkEntity.TypeID.JtkBUNDLE:
			result = "JtkBUNDLE";
			break;
		case JtkEntity.TypeID.JtkSEGMENT:
			result = "JtkSEGMENT";
			break;
		case JtkEntity.TypeID.JtkBOXSET:
			result = "JtkBOXSET";
			break;
		case JtkEntity.TypeID.JtkCYLINDERSET:
			result = "JtkCYLINDERSET";
			break;
		case JtkEntity.TypeID.JtkPYRAMIDSET:
			result = "JtkPYRAMIDSET";
			break;
		case JtkEntity.TypeID.JtkSPHERESET:
			result = "JtkSPHERESET";
			break;
		case JtkEntity.TypeID.JtkTRIPRISMSET:
			result = "JtkTRIPRISMSET";
			break;
		case JtkEntity.TypeID.JtkPARSER:
			result = "JtkPARSER";
			break;
		case JtkEntity.TypeID.JtkPARSERACTION:
			result = "JtkPARSERACTION";
			break;
		case JtkEntity.TypeID.JtkPARSERCONTEXT:
			result = "JtkPARSERCONTEXT";
			break;
		case JtkEntity.TypeID.JtkCONFIG:
			result = "JtkCONFIG";
			break;
		case JtkEntity.TypeID.JtkCONFIGITEM:
			result = "JtkCONFIGITEM";
			break;
		case JtkEntity.TypeID.JtkCONFIGGROUP:
			result = "JtkCONFIGGROUP";
			break;
		case JtkEntity.TypeID.JtkPOINTLIGHT:
			result = "JtkPOINTLIGHT";
			break;
		case JtkEntity.TypeID.JtkINFINITELIGHT:
			result = "JtkINFINITELIGHT";
			break;
		case JtkEntity.TypeID.JtkSHADEREFFECTS:
			result = "JtkSHADEREFFECTS";
			break;
		case JtkEntity.TypeID.JtkSHADERPARAM:
			result = "JtkSHADERPARAM";
			break;
		case JtkEntity.TypeID.JtkLINECURVE:
			result = "JtkLINECURVE";
			break;
		case JtkEntity.TypeID.JtkCIRCLECURVE:
			result = "JtkCIRCLECURVE";
			break;
		case JtkEntity.TypeID.JtkELLIPSECURVE:
			result = "JtkELLIPSECURVE";
			break;
		case JtkEntity.TypeID.JtkPARABOLACURVE:
			result = "JtkPARABOLACURVE";
			break;
		case JtkEntity.TypeID.JtkHYPERBOLACURVE:
			result = "JtkHYPERBOLACURVE";
			break;
		case JtkEntity.TypeID.JtkCAE:
			result = "JtkCAE";
			break;
		case JtkEntity.TypeID.JtkCAECOLORBAR:
			result = "JtkCAECOLORBAR";
			break;
		case JtkEntity.TypeID.JtkCAELEGEND:
			result = "JtkCAELEGEND";
			break;
		case JtkEntity.TypeID.JtkNULLSHAPE:
			result = "JtkNULLSHAPE";
			break;
		case JtkEntity.TypeID.JtkTESSASSOCIATION:
			result = "JtkTESSASSOCIATION";
			break;
		case JtkEntity.TypeID.JtkTESSGROUP:
			result = "JtkTESSGROUP";
			break;
		case JtkEntity.TypeID.JtkPMI_NONE:
			result = "JtkPMI_NONE";
			break;
		case JtkEntity.TypeID.JtkPMI_OUTLINE_GLYPH:
			result = "JtkPMI_OUTLINE_GLYPH";
			break;
		case JtkEntity.TypeID.JtkPMI_POLYGON_GLYPH:
			result = "JtkPMI_POLYGON_GLYPH";
			break;
		case JtkEntity.TypeID.JtkPMI_DIMENSION:
			result = "JtkPMI_DIMENSION";
			break;
		case JtkEntity.TypeID.JtkPMI_FASTENER:
			result = "JtkPMI_FASTENER";
			break;
		case JtkEntity.TypeID.JtkPMI_SURFACE_FINISH:
			result = "JtkPMI_SURFACE_FINISH";
			break;
		case JtkEntity.TypeID.JtkPMI_FEATURE_CONTROL_FRAME:
			result = "JtkPMI_FEATURE_CONTROL_FRAME";
			break;
		case JtkEntity.TypeID.JtkPMI_DATUM_FEATURE_SYMBOL:
			result = "JtkPMI_DATUM_FEATURE_SYMBOL";
			break;
		case JtkEntity.TypeID.JtkPMI_DATUM_TARGET:
			result = "JtkPMI_DATUM_TARGET";
			break;
		case JtkEntity.TypeID.JtkPMI_SPOT_WELD:
			result = "JtkPMI_SPOT_WELD";
			break;
		case JtkEntity.TypeID.JtkPMI_LINE_WELD:
			result = "JtkPMI_LINE_WELD";
			break;
		case JtkEntity.TypeID.JtkPMI_MATERIAL_SPEC:
			result = "JtkPMI_MATERIAL_SPEC";
			break;
		case JtkEntity.TypeID.JtkPMI_PROCESS_SPEC:
			result = "JtkPMI_PROCESS_SPEC";
			break;
		case JtkEntity.TypeID.JtkPMI_PART_SPEC:
			result = "JtkPMI_PART_SPEC";
			break;
		case JtkEntity.TypeID.JtkPMI_ORGANISATION:
			result = "JtkPMI_ORGANISATION";
			break;
		case JtkEntity.TypeID.JtkPMI_NOTE:
			result = "JtkPMI_NOTE";
			break;
		case JtkEntity.TypeID.JtkPMI_BALLOON:
			result = "JtkPMI_BALLOON";
			break;
		case JtkEntity.TypeID.JtkPMI_MEASUREMENT_POINT:
			result = "JtkPMI_MEASUREMENT_POINT";
			break;
		case JtkEntity.TypeID.JtkPMI_LOCATOR:
			result = "JtkPMI_LOCATOR";
			break;
		case JtkEntity.TypeID.JtkPMI_USER_DEFINED_SYMBOL:
			result = "JtkPMI_USER_DEFINED_SYMBOL";
			break;
		case JtkEntity.TypeID.JtkPMI_CIRCLE_CENTRE:
			result = "JtkPMI_CIRCLE_CENTRE";
			break;
		case JtkEntity.TypeID.JtkPMI_COORDINATE_NOTE:
			result = "JtkPMI_COORDINATE_NOTE";
			break;
		case JtkEntity.TypeID.JtkPMI_ATTRIBUTE_NOTE:
			result = "JtkPMI_ATTRIBUTE_NOTE";
			break;
		case JtkEntity.TypeID.JtkPMI_BUNDLE_DRESSING_NOTE:
			result = "JtkPMI_BUNDLE_DRESSING_NOTE";
			break;
		case JtkEntity.TypeID.JtkPMI_CUTTING_PLANE_SYMBOL:
			result = "JtkPMI_CUTTING_PLANE_SYMBOL";
			break;
		case JtkEntity.TypeID.JtkPMI_CROSSHATCH:
			result = "JtkPMI_CROSSHATCH";
			break;
		case JtkEntity.TypeID.JtkPMI_E_MARKING:
			result = "JtkPMI_E_MARKING";
			break;
		case JtkEntity.TypeID.JtkPMI_MODEL_VIEW:
			result = "JtkPMI_MODEL_VIEW";
			break;
		case JtkEntity.TypeID.JtkPMI_DESIGN_GROUP:
			result = "JtkPMI_DESIGN_GROUP";
			break;
		case JtkEntity.TypeID.JtkPMI_VIEW_SET:
			result = "JtkPMI_VIEW_SET";
			break;
		case JtkEntity.TypeID.JtkPMI_REF_POINT:
			result = "JtkPMI_REF_POINT";
			break;
		case JtkEntity.TypeID.JtkPMI_REF_AXIS:
			result = "JtkPMI_REF_AXIS";
			break;
		case JtkEntity.TypeID.JtkPMI_REF_PLANE:
			result = "JtkPMI_REF_PLANE";
			break;
		case JtkEntity.TypeID.JtkPMI_COORDINATE_SYSTEM:
			result = "JtkPMI_COORDINATE_SYSTEM";
			break;
		case JtkEntity.TypeID.JtkPMI_REGION:
			result = "JtkPMI_REGION";
			break;
		case JtkEntity.TypeID.JtkPMI_SECTION:
			result = "JtkPMI_SECTION";
			break;
		case JtkEntity.TypeID.JtkPMI_CENTERLINE:
			result = "JtkPMI_CENTERLINE";
			break;
		case JtkEntity.TypeID.JtkPMI_FITDESIGNATION:
			result = "JtkPMI_FITDESIGNATION";
			break;
		case JtkEntity.TypeID.JtkPMI_COMPOSITEFCF:
			result = "JtkPMI_COMPOSITEFCF";
			break;
		case JtkEntity.TypeID.JtkXTBODY:
			result = "JtkXTBODY";
			break;
		case JtkEntity.TypeID.JtkXTREGION:
			result = "JtkXTREGION";
			break;
		case JtkEntity.TypeID.JtkXTSHELL:
			result = "JtkXTSHELL";
			break;
		case JtkEntity.TypeID.JtkXTFACADE:
			result = "JtkXTFACADE";
			break;
		case JtkEntity.TypeID.JtkXTFACE:
			result = "JtkXTFACE";
			break;
		case JtkEntity.TypeID.JtkXTLOOP:
			result = "JtkXTLOOP";
			break;
		case JtkEntity.TypeID.JtkXTFIN:
			result = "JtkXTFIN";
			break;
		case JtkEntity.TypeID.JtkXTEDGE:
			result = "JtkXTEDGE";
			break;
		case JtkEntity.TypeID.JtkXTSPOKE:
			result = "JtkXTSPOKE";
			break;
		case JtkEntity.TypeID.JtkXTVERTEX:
			result = "JtkXTVERTEX";
			break;
		case JtkEntity.TypeID.JtkXTPOINT:
			result = "JtkXTPOINT";
			break;
		case JtkEntity.TypeID.JtkXTBCURVE:
			result = "JtkXTBCURVE";
			break;
		case JtkEntity.TypeID.JtkXTCIRCLE:
			result = "JtkXTCIRCLE";
			break;
		case JtkEntity.TypeID.JtkXTELLIPSE:
			result = "JtkXTELLIPSE";
			break;
		case JtkEntity.TypeID.JtkXTLINE:
			result = "JtkXTLINE";
			break;
		case JtkEntity.TypeID.JtkXTSPCURVE:
			result = "JtkXTSPCURVE";
			break;
		case JtkEntity.TypeID.JtkXTICURVE:
			result = "JtkXTICURVE";
			break;
		case JtkEntity.TypeID.JtkXTBSURF:
			result = "JtkXTBSURF";
			break;
		case JtkEntity.TypeID.JtkXTBLENDSURF:
			result = "JtkXTBLENDSURF";
			break;
		case JtkEntity.TypeID.JtkXTCONE:
			result = "JtkXTCONE";
			break;
		case JtkEntity.TypeID.JtkXTCYLINDER:
			result = "JtkXTCYLINDER";
			break;
		case JtkEntity.TypeID.JtkXTOFFSET:
			result = "JtkXTOFFSET";
			break;
		case JtkEntity.TypeID.JtkXTPLANE:
			result = "JtkXTPLANE";
			break;
		case JtkEntity.TypeID.JtkXTSPHERE:
			result = "JtkXTSPHERE";
			break;
		case JtkEntity.TypeID.JtkXTSPUN:
			result = "JtkXTSPUN";
			break;
		case JtkEntity.TypeID.JtkXTSWEPT:
			result = "JtkXTSWEPT";
			break;
		case JtkEntity.TypeID.JtkXTTORUS:
			result = "JtkXTTORUS";
			break;
		default:
			result = "UNKNOWN";
			break;
		}
		return result;
	}

	/// <summary>
	/// When IsLargeBuffer reports true, the first eight bytes of the string value are read as a
	/// pointer to the characters on the heap. Otherwise the characters are taken to sit inline at
	/// the start of the struct, so the struct's own address is returned.
	/// </summary>
	internal unsafe static char* GetBufferPointer(StringBase* i)
	{
		char* result = (char*)i;
		if (Module1.IsLargeBuffer(i))
		{
			result = Module1.AsCharPointer((char*)*(long*)i);
		}
		return result;
	}

	/// <summary>
	/// The container and its owner base share one address, so this resolves to the same result as
	/// GetBufferPointer on the container itself.
	/// </summary>
	internal unsafe static char* GetStringBufferPointer(StringContainer* i)
	{
		char* result = Module1.GetBufferPointer(Module1.GetOwnerBase(i));
		return result;
	}

	internal unsafe static void DestroyContainer(StringContainer* i)
	{
		std._Container_base0* ptr = (std._Container_base0*)Module1.GetContainerBase(i);
		Module1.DestroyContainerBase(ptr);
	}

	internal unsafe static void ClearPointerSlot(AllocatorBase* __unnamed000, char** _Ptr)
	{
	}

	internal unsafe static AllocatorBase* AsAllocatorBase(AllocatorBase* i)
	{
		return i;
	}

	internal unsafe static BufferTypeBase* AsBxtyBase(BufferTypeBase* i)
	{
		return i;
	}

	/// <summary>
	/// The allocator and the string value both live at the pair's address. The AsAllocatorBase
	/// result is discarded, and only InitializeStringBase changes memory.
	/// </summary>
	internal unsafe static CompressedPairBase* ConstructZeroInit(CompressedPairBase* i, std._Zero_then_variadic_args_t A_0)
	{
		Module1.AsAllocatorBase((AllocatorBase*)i);
		Module1.InitializeStringBase((StringBase*)i);
		return i;
	}

	internal unsafe static void DestroyBxtyBase(BufferTypeBase* i)
	{
	}

	internal unsafe static void DestroyBase(StringBase* i)
	{
		Module1.DestroyBxtyBase((BufferTypeBase*)i);
	}

	internal unsafe static void DestroyRootBase(CompressedPairBase* i)
	{
		Module1.DestroyBase((StringBase*)i);
	}

	internal unsafe static std._Fake_proxy_ptr_impl* InitProxyPtr(std._Fake_proxy_ptr_impl* i, std._Fake_allocator* A_0, std._Container_base0* A_1)
	{
		return i;
	}

	/// <summary>
	/// Same logic as GetBufferPointer: a large buffer is read through the stored heap pointer, and
	/// a small one is read from inline storage at the struct address.
	/// </summary>
	internal unsafe static char* ReadBufferPointer(StringBase* i)
	{
		char* result = (char*)i;
		if (Module1.IsLargeBuffer(i))
		{
			result = Module1.AsCharPointer((char*)*(long*)i);
		}
		return result;
	}

	/// <summary>
	/// _N counts 2-byte chars, so memmove gets _N * 2 bytes. For example, 5 chars move 10 bytes.
	/// memmove allows the source and destination ranges to overlap.
	/// </summary>
	internal unsafe static char* wmemmove(char* _S1, char* _S2, ulong _N)
	{
		return (char*)Module1.memmove((void*)_S1, (void*)_S2, _N * 2UL);
	}

	internal unsafe static char* MoveChars(char* _First1, char* _First2, ulong _Count)
	{
		return Module1.wmemmove(_First1, _First2, _Count);
	}

	internal unsafe static StringBase* AsOwnerBase(CompressedPairBase* i)
	{
		return (StringBase*)i;
	}

	internal unsafe static StringBase* GetContainerBase(StringContainer* i)
	{
		return Module1.AsOwnerBase((CompressedPairBase*)i);
	}

	/// <summary>
	/// Returns long.MaxValue as an unsigned size whatever the allocator is. SaturatingDoubleCount
	/// depends on this bound: a count at or below it doubles without overflow.
	/// </summary>
	internal unsafe static ulong GetMaxSize(AllocatorBase* A_0)
	{
		return 9223372036854775807UL;
	}

	internal unsafe static AllocatorBase* AsAllocatorFromRoot(CompressedPairBase* i)
	{
		return (AllocatorBase*)i;
	}

	internal unsafe static AllocatorBase* GetAllocatorFromContainer(StringContainer* i)
	{
		return Module1.AsAllocatorFromRoot((CompressedPairBase*)i);
	}

	/// <summary>
	/// Compares the pointed-to values as unsigned 64-bit numbers and returns the pointer, not the
	/// value. Ties return _Left. For example, values 3 and 7 return the pointer to 3.
	/// </summary>
	internal unsafe static ulong* MinPointer(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if ((ulong)(*(long*)_Right) < (ulong)(*(long*)_Left))
		{
			result = _Right;
		}
		else
		{
			result = _Left;
		}
		return result;
	}

	internal static long GetMaxLong()
	{
		return long.MaxValue;
	}

	internal unsafe static StringBase* AsOwnerBaseRef(CompressedPairBase* i)
	{
		return (StringBase*)i;
	}

	internal unsafe static StringBase* GetOwnerBase(StringContainer* i)
	{
		return Module1.AsOwnerBaseRef((CompressedPairBase*)i);
	}

	/// <summary>
	/// Returns the pointer to the larger unsigned value. On a tie _Left is returned, so the same
	/// pointer comes back from MinPointer and MaxPointer when both values are equal.
	/// </summary>
	internal unsafe static ulong* MaxPointer(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
		{
			result = _Right;
		}
		else
		{
			result = _Left;
		}
		return result;
	}

	internal unsafe static AllocatorBase* AsAllocatorRef(CompressedPairBase* i)
	{
		return (AllocatorBase*)i;
	}

	internal unsafe static AllocatorBase* GetAllocator(StringContainer* i)
	{
		return Module1.AsAllocatorRef((CompressedPairBase*)i);
	}

	/// <summary>
	/// Converts a char count to a byte count. A count above long.MaxValue would wrap when doubled,
	/// so it is pinned to ulong.MaxValue instead. For example, 10 gives 20, and 2^63 + 1 gives
	/// ulong.MaxValue.
	/// </summary>
	internal static ulong SaturatingDoubleCount(ulong _Count)
	{
		ulong result = _Count * 2UL;
		if (9223372036854775807UL < _Count)
		{
			result = ulong.MaxValue;
		}
		return result;
	}

	/// <summary>
	/// The allocator argument is not consulted. The block size is the saturated byte count, so a
	/// count of 8 requests 16 bytes.
	/// </summary>
	internal unsafe static char* AllocateCharArray(AllocatorBase* i, ulong _Count)
	{
		return (char*)Module1.AllocateBlock(Module1.SaturatingDoubleCount(_Count));
	}

	internal unsafe static void DestroyContainerBase(std._Container_base0* i)
	{
	}

	/// <summary>
	/// Copies _N * 2 bytes with memcpy. Unlike wmemmove, the ranges must not overlap.
	/// </summary>
	internal unsafe static char* wmemcpy(char* _S1, char* _S2, ulong _N)
	{
		return (char*)Module1.memcpy((void*)_S1, (void*)_S2, _N * 2UL);
	}

	internal unsafe static char* CopyChars(char* _First1, char* _First2, ulong _Count)
	{
		return Module1.wmemcpy(_First1, _First2, _Count);
	}

	internal unsafe static void CopyChar(char* _Left, char* _Right)
	{
		*_Left = *_Right;
	}

	internal unsafe static char* AsCharPointer(char* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Frees _Count * 2 bytes. _Count must equal the char count passed to AllocateCharArray for the
	/// same pointer.
	/// </summary>
	internal unsafe static void DeallocateChars(AllocatorBase* i, char* _Ptr, ulong _Count)
	{
		Module1.DeallocateBlock((void*)_Ptr, _Count * 2UL);
	}

	internal unsafe static void* ConstructAt(ulong _Size, void* _Where)
	{
		return _Where;
	}

	internal unsafe static char** AsCharPointerRef(char** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// ConstructAt returns _Ptr unchanged, so this writes the 8-byte pointer value stored at i into
	/// the slot at _Ptr.
	/// </summary>
	internal unsafe static void StorePointer(AllocatorBase* __unnamed000, char** _Ptr, char** i)
	{
		*(long*)Module1.ConstructAt(8UL, (void*)_Ptr) = *(long*)Module1.AsCharPointerRef(i);
	}

	internal unsafe static char** AsCharPointerValue(char** _Val)
	{
		return _Val;
	}

	internal static ulong GetLength(ulong _Len)
	{
		return _Len;
	}

	internal unsafe static ulong GetWideStringLength(char* _First)
	{
		return Module1.wcslen(_First);
	}

	/// <summary>
	/// Finds the length with wcslen, so _Ptr must be null-terminated. The terminator is not
	/// counted. For example, "abc" passes a length of 3 to the three-argument overload.
	/// </summary>
	internal unsafe static StringContainer* AssignFromString(StringContainer* i, char* _Ptr)
	{
		return Module1.AssignFromString(i, _Ptr, Module1.GetLength(Module1.GetWideStringLength(_Ptr)));
	}

	internal unsafe static void DestroyProxyPtr(std._Fake_proxy_ptr_impl* i)
	{
	}

	/// <summary>
	/// ".x_t" is checked before ".x_b", both by last occurrence and ignoring case. Everything from
	/// the match onward is cut, so "Part.X_T" gives "Part" and "a.x_t.bak" gives "a". A name with
	/// neither suffix is returned unchanged.
	/// </summary>
	internal static string StripExtention(string fullName)
	{
		int extensionIndex = fullName.LastIndexOf(".x_t", StringComparison.OrdinalIgnoreCase);
		string result;
		if (extensionIndex != -1)
		{
			result = fullName.Substring(0, extensionIndex);
		}
		else
		{
			extensionIndex = fullName.LastIndexOf(".x_b", StringComparison.OrdinalIgnoreCase);
			if (extensionIndex != -1)
			{
				result = fullName.Substring(0, extensionIndex);
			}
			else
			{
				result = fullName;
			}
		}
		return result;
	}

	/// <summary>
	/// The result is the text between the last backslash and the last dot. For example,
	/// "C:\dir\file.jt" has lastBackslash 6 and lastDot 11, giving Substring(7, 4) = "file". With
	/// no backslash the start is 0. The path needs a dot after its last backslash, or the length
	/// goes negative and Substring throws.
	/// </summary>
	internal static string GetNameFromPath(string path)
	{
		int lastBackslash = path.LastIndexOf('\\');
		int lastDot = path.LastIndexOf(".");
		return path.Substring(lastBackslash + 1, lastDot - lastBackslash - 1);
	}

	/// <summary>
	/// Returns everything before the last backslash, so "C:\dir\file.jt" gives "C:\dir". A path
	/// with no backslash passes length -1, and Substring throws.
	/// </summary>
	internal static string GetPath(string path)
	{
		int length = path.LastIndexOf('\\');
		return path.Substring(0, length);
	}

	/// <summary>
	/// True only when GetCharPath returns a non-null pointer whose first byte is not zero. A null
	/// result and an empty narrow string both give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsCharPath(string name)
	{
		sbyte* ptr = Module1.GetCharPath(name, false);
		return ptr != null && *ptr != 0;
	}

	/// <summary>
	/// Each UTF-16 code unit must fall in 0..255. "é" (233) passes and "€" (8364) fails. An empty
	/// string returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLatin1(string name)
	{
		for (int i = 0; i < name.Length; i++)
		{
			char value = name[i];
			int code = Convert.ToInt32(value, CultureInfo.InvariantCulture);
			if (code < 0 || code > 255)
			{
				return false;
			}
		}
		return true;
	}

	internal unsafe static sbyte* GetMultiByteName(string name)
	{
		return Module1.GetMultiByteName(name, 0U);
	}

	/// <summary>
	/// Returns false when nothing exists at the path. Any exception from File.Delete, such as a
	/// locked or read-only file, propagates to the caller.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DeleteFile(string name)
	{
		bool result;
		if (File.Exists(name))
		{
			File.Delete(name);
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Refuses empty names, a missing source, or a destination that equals the source ignoring
	/// case. The existing destination is deleted first because File.Move throws when the target
	/// already exists. This leaves no destination if the move then fails.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool MoveFile(string source, string dest)
	{
		bool result;
		if (!string.IsNullOrEmpty(source) && !string.IsNullOrEmpty(dest) && File.Exists(source) && string.Compare(source, dest, true) != 0)
		{
			Module1.DeleteFile(dest);
			File.Move(source, dest);
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	internal unsafe static int ConvertWideToMultiByte(ulong* _PtNumOfCharConverted, MultiByteBuffer* _Dest, char* _Source, ulong _MaxCount)
	{
		// The destination is passed to wcstombs_s as a 2000-byte buffer, so MultiByteBuffer must
		// hold at least that much. The CRT return code is passed back unchanged.
		return Module1.wcstombs_s(_PtNumOfCharConverted, (sbyte*)_Dest, 2000UL, _Source, _MaxCount);
	}

	/// <summary>
	/// Resolves assemblies from the folder two levels above the app base, where OblaLio.exe is
	/// expected. If the exe is missing this only traces a warning and still tries the load. Any
	/// failure, including a name with no comma, is traced and returns null so the runtime keeps
	/// looking.
	/// </summary>
	internal static Assembly ResolveLocalAssembly(object sender, ResolveEventArgs args)
	{
		string text = null;
		AppDomain currentDomain = null;
		string text2 = null;
		string path = null;
		string path2 = null;
		Assembly result = null;
		Exception ex = null;
		try
		{
			text = args.Name.Substring(0, args.Name.IndexOf(','));
			currentDomain = AppDomain.CurrentDomain;
			// GetFullPath resolves the two ".." steps, so a base of "C:\app\bin\x64\" becomes
			// "C:\app\".
			text2 = Path.GetFullPath(currentDomain.BaseDirectory + "..\\..\\");
			path = Path.Combine(text2, "OblaLio.exe");
			if (!File.Exists(path))
			{
				Trace.WriteLine(string.Format("Could not locate OblaLio at: {0}", path));
			}
			path2 = Path.Combine(text2, text + ".dll");
			Trace.WriteLine("Loading: " + path2);
			// LoadFrom throws when the DLL is absent or unloadable. The catch below then traces
			// the message and returns null.
			result = Assembly.LoadFrom(path2);
		}
		catch (Exception ex2)
		{
			ex = ex2;
			Trace.WriteLine(ex.Message);
		}
		return result;
	}

	/// <summary>
	/// The LockJT pointer is only handed back, and the lock taken is the shared Lock. Each
	/// EnterLock must be matched by an ExitLock.
	/// </summary>
	internal unsafe static LockJT* EnterLock(LockJT* i)
	{
		Lock.Enter();
		return i;
	}

	internal unsafe static void ExitLock(LockJT* i)
	{
		Lock.Exit();
	}

	/// <summary>
	/// -1 serves as the sentinel for an unset or invalid int.
	/// </summary>
	internal static int GetInvalidValue()
	{
		return -1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreIntsEqual(int* _Left, int* _Right)
	{
		return *_Left == *_Right;
	}

	internal unsafe static ulong GetNarrowStringLength(sbyte* _First)
	{
		return Module1.strlen(_First);
	}

	internal static void DebugDump(string fileName, int faceNo, ISurface surface, ICollection<ICollection<ITrimmedCurve>> loops, ISolidBody sheetBody)
	{
	}

	/// <summary>
	/// vertices holds nu*nv points as x,y,z triples, with point (j, i) at index (j*nv + i)*3. The
	/// first loop pairs row 0 with row nu-1 column by column. The second pairs column 0 with column
	/// nv-1 in each row. The first pair farther apart than tol gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsClosedSurface([MarshalAs(UnmanagedType.U1)] bool dir_u, int nu, int nv, IList<double> vertices, double tol)
	{
		if (dir_u)
		{
			for (int i = 0; i < nv; i++)
			{
				int firstIndex = i * 3;
				Point3D lhs = new Point3D(vertices[firstIndex], vertices[firstIndex + 1], vertices[firstIndex + 2]);
				// Skips nu-1 rows of nv points to reach the last row. For example, with nu=4, nv=3
				// and i=1, firstIndex is 3 and lastIndex is 3 + 3*3*3 = 30, which is point 10, the
				// last row's column 1.
				int lastIndex = firstIndex + nv * (nu - 1) * 3;
				Point3D rhs = new Point3D(vertices[lastIndex], vertices[lastIndex + 1], vertices[lastIndex + 2]);
				double distance = Point3D.GetDistanceOfTwoPoints(lhs, rhs);
				if (distance > tol)
				{
					return false;
				}
			}
		}
		else
		{
			for (int j = 0; j < nu; j++)
			{
				// Row j starts at nv*j*3, and its last point is (nv-1)*3 further on. For example,
				// with nv=3 and j=2, the points compared are at 18 and 24. When nu or nv is zero,
				// the loop that runs does not iterate and the method returns true.
				int firstIndex = nv * j * 3;
				Point3D lhs = new Point3D(vertices[firstIndex], vertices[firstIndex + 1], vertices[firstIndex + 2]);
				int lastIndex = firstIndex + (nv - 1) * 3;
				Point3D rhs = new Point3D(vertices[lastIndex], vertices[lastIndex + 1], vertices[lastIndex + 2]);
				double distance = Point3D.GetDistanceOfTwoPoints(lhs, rhs);
				if (distance > tol)
				{
					return false;
				}
			}
		}
		return true;
	}
}
