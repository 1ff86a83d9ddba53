using System.Runtime.InteropServices;

namespace DxWrapper.Direct3D
{
	/// <summary>
	/// One element of a vertex declaration, laid out as Direct3D 9's D3DVERTEXELEMENT9 (8 bytes): the stream, the
	/// byte offset in the stream's vertex, the data type, the tessellator method, the usage and its index.
	/// VertexDeclarationEnd (stream 0xFF, type Unused) ends a declaration.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct VertexElement
	{
		public static readonly VertexElement VertexDeclarationEnd = new VertexElement(0xFF, 0, DeclarationType.Unused, DeclarationMethod.Default, DeclarationUsage.Position, 0);

		public short Stream;
		public short Offset;
		public byte Type;
		public byte Method;
		public byte Usage;
		public byte UsageIndex;

		public VertexElement(short stream, short offset, DeclarationType type, DeclarationMethod method, DeclarationUsage usage, byte usageIndex)
		{
			Stream = stream;
			Offset = offset;
			Type = (byte)type;
			Method = (byte)method;
			Usage = (byte)usage;
			UsageIndex = usageIndex;
		}
	}
}
