/*
 * Five image format codes, 0 to 4, with an explicit Int32 underlying type.
 */
using System;

namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum ImageType : Int32 
	{
		kJPEG = 0,
		kTIFF = 1,
		kBMP = 2,
		kPCX = 3,
		kTARGA = 4
	}
}
