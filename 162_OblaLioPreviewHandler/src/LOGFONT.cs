using System.Runtime.InteropServices;

namespace OblaLioPreviewHandler
{
	// The font (wingdi.h LOGFONTW) the host passes to IPreviewHandlerVisuals.SetFont; Font.FromLogFont reads it.
	[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
	struct LOGFONT
	{
		public int lfHeight;
		public int lfWidth;
		public int lfEscapement;
		public int lfOrientation;
		public int lfWeight;
		public byte lfItalic;
		public byte lfUnderline;
		public byte lfStrikeOut;
		public byte lfCharSet;
		public byte lfOutPrecision;
		public byte lfClipPrecision;
		public byte lfQuality;
		public byte lfPitchAndFamily;
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 )]
		public string lfFaceName;
	}
}
