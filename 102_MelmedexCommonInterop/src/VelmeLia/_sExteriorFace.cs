/*
 * Holds only an unmanaged pointer to an exterior face's node data.
 */
using System;

namespace Melmedex.Common.Interop.VelmeLia
{
	public struct _sExteriorFace
	{
		public IntPtr piNodes;
	} 
}
