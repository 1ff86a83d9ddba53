/*
 * Element key made of type, unsigned index and 16-bit face id.
 */
using System;

namespace Melmedex.Common.Interop.VelmeLia
{
	public struct _sElementID
	{
			// Internal use ONLY.
		public _eElementType eType; 
		public UInt32        ulIndex;    
		public UInt16		usFaceId; 
	}
}
