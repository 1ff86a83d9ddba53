/*
 * Describes one table column for import: its Index, its BSTR-marshalled Name and Unit, its
 * variable type, and an IsIndependent flag stored as a short.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.LoadVariationEnums;

namespace Melmedex.Common.Interop.DSObjects
{
	public struct DSTableImportSettingsColumnarDataImportDefinition
	{
		 
		public int Index;

		[MarshalAs(UnmanagedType.BStr)]
		public string Name;

		[MarshalAs(UnmanagedType.BStr)]
		public string Unit;

		public eLoadVariationVariableType VariableType;

		public short IsIndependent;
	};
}
