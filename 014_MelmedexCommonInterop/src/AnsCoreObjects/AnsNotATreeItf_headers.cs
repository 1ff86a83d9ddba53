namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System.Runtime.InteropServices.ComTypes;
}
