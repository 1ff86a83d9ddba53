namespace OblaLio{
    public partial interface IHasDCMPatternShadow {
        /// <summary>
        /// Copies the shadow state back onto the definition.
        /// </summary>
        void SyncToDef();
    }
}
