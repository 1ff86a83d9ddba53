/*
 * Holds only an unmanaged pointer to node data, and nothing here frees it.
 */
using System;

namespace Melmedex.Common.Interop.VelmeLia
{
	public struct _sElement
	{
		public IntPtr piNodes;
	}
}
