/*
 * Exposes static entry points that read or set a component's sticky flag by forwarding each call
 * to an UnsupportedComponentMethodsStatic instance that is created on first use.
 */
namespace OblaLio.Api.V23.Unsupported
{
    public class ComponentMethods
    {
        #region Static accessor
        /// <summary>
        /// Filled on the first access to Static and reused by every later call.
        /// </summary>
        private static UnsupportedComponentMethodsStatic factory;
        private static UnsupportedComponentMethodsStatic Static =>
            factory ?? (factory = SingleCall.Create<UnsupportedComponentMethodsStatic>());
        #endregion

        public static void SetComponentSticky(IComponent comp, bool isLocked)
        {
            Static.SetComponentSticky(comp, isLocked);
        }

        /// <summary>
        /// Methods for supporting legacy add-ins
        /// </summary>
        public static bool IsComponentSticky(IComponent comp)
        {
            return Static.IsComponentSticky(comp);

        }
    }
}
