// The Melmedex.Common.Interop.DSUtils namespace, declared here too so that the using directives naming it hold
// while the files that hold its types do not build yet.
namespace Melmedex.Common.Interop.DSUtils
{
}
