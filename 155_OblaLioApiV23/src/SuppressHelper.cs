using Internal = OblaLio.UserInterface.SuppressAttributeHelper;
namespace OblaLio.Api.V23
{
    /// <summary>
    /// Adapts the public suppress-state interface to the internal helper, which works on
    /// IEvaluation; a value that is not an IEvaluation reaches the helper as null.
    /// </summary>
    internal static class SuppressHelper
    {
        public static bool CanSuppress(IHasSuppressState eval)
        {
            return Internal.CanSuppress(eval as IEvaluation);
        }

        public static bool GetIsSuppressed(IHasSuppressState eval)
        {
            return Internal.IsSuppressed(eval as IEvaluation);
        }

        /// <summary>
        /// Only an explicit true sets the attribute; both false and null remove it, so suppression
        /// is never stored as an explicit false.
        /// </summary>
        public static void SetIsSuppressed(IHasSuppressState eval, bool? suppress)
        {
            if (suppress is bool value && value)
            {
                Internal.SetSuppressAttribute(eval as IEvaluation, true);
            }
            else
            {
                Internal.RemoveSuppressAttribute(eval as IEvaluation);
            }
        }
    }
}
