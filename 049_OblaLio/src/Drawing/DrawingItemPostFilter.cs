/*
 * Rejects null targets and targets that are, or sit under, a drawing sheet, and accepts everything
 * else. The preselection flag is ignored. Filter hands out the one shared Singleton instance.
 */
using OblaLio.Threading;
using OblaLio.UserInterface;
namespace OblaLio.Drawing
{
    /// <summary>
    /// Used to select valid drawing items or items that drawing items reference.
    /// </summary>
    public sealed class DrawingItemPostFilter : ISelectionPostFilter
    {
        #region Construction
        private DrawingItemPostFilter() : base()
        {
        }
        public static ISelectionPostFilter Filter
        {
            get
            {
                return Singleton<DrawingItemPostFilter>.Instance;
            }
        }
        #endregion

        #region ISelectionPostFilter Members

        public bool IsValid( IEvaluation target, bool preselection )
        {
            if ( target == null )
                return false;
            // GetParentOrSelf also matches a target that is itself a sheet.
            if ( target.GetParentOrSelf<IDrawingSheet>() != null )
                return false;
            return true;
        }

        #endregion
    }
}
