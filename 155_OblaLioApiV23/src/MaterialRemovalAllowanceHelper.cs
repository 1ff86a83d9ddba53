namespace OblaLio.Api.V23
{
    /// <summary>
    /// Maps the internal material removal allowance onto the public SurfaceFinishType.
    /// </summary>
    internal static class MaterialRemovalAllowanceHelper
    {
        public static SurfaceFinishType ToExternal(this SurfaceFinishMaterialRemovalAllowance type)
        {
            switch (type)
            {
            case SurfaceFinishMaterialRemovalAllowance.Undefined:
                return SurfaceFinishType.MaterialRemovalUndefined;
            case SurfaceFinishMaterialRemovalAllowance.Required:
                return SurfaceFinishType.MaterialRemovalRequired;
            case SurfaceFinishMaterialRemovalAllowance.NotAllowed:
                return SurfaceFinishType.MaterialRemovalProhibited;
            // Any value not listed falls back to undefined instead of throwing, so new internal
            // values still map.
            default:
                return SurfaceFinishType.MaterialRemovalUndefined;
            }
        }
    }
}
