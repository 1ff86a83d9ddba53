// Stand-in for the openNURBS toolkit's native type ONX_Model. The toolkit is not here: 117's Rhino reader
// reaches the type through pointers only.
using System.Runtime.CompilerServices;

[NativeCppClass]
internal struct ONX_Model
{
}
