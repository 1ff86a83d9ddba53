/*
 * A topology count paired with an unmanaged pointer to the list.
 */
using System;

namespace Melmedex.Common.Interop.VelmeLia
{
	public struct _sTopologyList
	{
		public int iNumTopos;
		public IntPtr psTopos;
	}
}
