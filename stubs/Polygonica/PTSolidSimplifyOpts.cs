// Stand-in for the Polygonica mesh modeler SDK's type PTSolidSimplifyOpts. The SDK is not here: the glue reaches it through
// pointers only and reads no field of it.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct PTSolidSimplifyOpts
{
}
