namespace Melmedex.Common.Interop.AQWAObjects
{
    using System.Runtime.CompilerServices;
}
