using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Extension to a tool interface that allows the creation and update
    /// of a tool proxy.
    /// When active, a proxy defines automatic translation of a
    /// tool from one context (data model) to another.
    /// </summary>
    public interface IHasToolProxy : ITool
    {
        /// <summary>
        /// Call this first; CreateToolProxy returns false when creation fails.
        /// </summary>
        bool CanCreateToolProxy(IInteractionContext context);
        bool CreateToolProxy(IInteractionContext context, IStoredSelection storedSelection);
        void RestoreFromToolProxy(IInteractionContext context, IToolProxy toolProxy);
        /// <summary>
        /// Returns false when the tool has no dimension value; value and valueInfo are then not
        /// meaningful.
        /// </summary>
        bool TryGetDimensionValue(out double value, out ValueInfo valueInfo);
        bool SetDimensionValue(double value);
        bool EnableDimensionActionButton { get; }
        bool ShowDimensionActionButton { get; }

        /// <summary>
        /// Write-only switch that only sets a mode.
        /// </summary>
        bool CreateMidSurfaceDrivingDim { set; }
    }
}
