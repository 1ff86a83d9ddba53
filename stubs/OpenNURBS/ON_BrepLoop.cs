// Stand-in for the openNURBS toolkit's native type ON_BrepLoop. The toolkit is not here: 117's Rhino reader
// reaches the type through pointers only.
using System.Runtime.CompilerServices;

[NativeCppClass]
internal struct ON_BrepLoop
{
}
