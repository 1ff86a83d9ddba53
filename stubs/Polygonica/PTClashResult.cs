// Stand-in for the Polygonica mesh modeler SDK's type PTClashResult. The SDK is not here: the glue reaches it through
// pointers only and reads its first word, the class of the clash (none, touch, volume, contained); the engine writes nothing here, so it reads zero.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct PTClashResult
{
}
