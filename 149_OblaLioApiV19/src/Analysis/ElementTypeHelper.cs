/*
 * Converts the interop element type to the public ElementType by direct cast of its value.
 */
using Melmedex.Common.Interop.VelmeLia;
using OblaLio.Api.V19.Analysis;

namespace OblaLio.Api.V19.Analysis
{
    internal static class ElementTypeHelper
    {
        public static ElementType ToExternal(this _eElementType type) => (ElementType)type;
    }
}
