/*
 * Integer enums for access modes, selection operators and datatype classes used by the storage
 * interop interfaces, plus a pair of native-sized length and pointer fields.
 */
using System;

public enum _ANSSTGAP : int
{
	STGAP_CREATE = 0,
	STGAP_OPEN = 1,
	STGAP_OPEN_READ_ONLY = 2,
}

public enum _ANSSTGSL : int
{
	STGSL_SET = 0,
	STGSL_OR = 1,
	STGSL_AND = 2,
	STGSL_XOR = 3,
	STGSL_NOTB = 4,
	STGSL_NOTA = 5,
}

public enum _ANSSTGDT : int
{
	/// <summary>
	/// STGDT_SHORT is 0 and each later member counts up by one, so STGDT_UINT8 is 16, and inserting
	/// a member shifts every value after it.
	/// </summary>
	STGDT_SHORT,
	STGDT_USHORT,
	STGDT_INT,
	STGDT_UINT,
	STGDT_LLONG,
	STGDT_ULLONG,
	STGDT_FLOAT,
	STGDT_DOUBLE,
	STGDT_REF_OBJ,
	STGDT_STRING_VLEN,
	STGDT_STRING,
	STGDT_STRING_CONST,
	STGDT_ARRAY,
	STGDT_VLEN,
	STGDT_COMP,
	STGDT_INT8,
	STGDT_UINT8,
}

public struct _ANSSTGST
{
	public IntPtr len;
	public IntPtr p;
}
