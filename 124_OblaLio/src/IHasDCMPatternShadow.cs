/*
 * Constraint proxy that adds SyncToDef for a pattern shadow.
 */
namespace OblaLio{
    public partial interface IHasDCMPatternShadow : OblaLio.DCMSketch.IDCMConstraintProxy {
        void SyncToDef();
    }
}
