/*
 * Flag set in which All is -1, so every bit is set and both All.HasFlag(Views) and
 * All.HasFlag(BomTables) hold.
 */
using System;

namespace OblaLio.Api.V13;

[Flags]
public enum DrawingSheetContents
{
	None = 0,
	Views = 1,
	BomTables = 2,
	All = -1
}
