/*
 * Four consecutive int attribute IDs; being const, they are compiled into callers, so changing
 * them requires recompiling those callers.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using System.Runtime;

    public static class ModelAssemblyConstants
    {
        public const int ATTR_MA_MAX_NODEID = 700001;
        public const int ATTR_MA_MAX_ELEMID = 700002;
        public const int ATTR_MA_PARTMESH_TRANSFER_ID = 700003;
        public const int ATTR_MA_BODYMESH_TRANSFER_ID = 700004;
    }
}
