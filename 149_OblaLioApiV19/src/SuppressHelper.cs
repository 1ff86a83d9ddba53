/*
 * Forwards suppress-state queries and changes to the user-interface suppress attribute helper.
 * Each object is passed as IEvaluation through an as-cast, which gives null when the object does
 * not implement it.
 */
using SuppressAttributeHelper = OblaLio.UserInterface.SuppressAttributeHelper;
namespace OblaLio.Api.V19
{
    internal static class SuppressHelper
    {
        public static bool CanSuppress(OblaLio.IHasSuppressState eval)
        {
            return SuppressAttributeHelper.CanSuppress(eval as IEvaluation);
        }

        public static bool GetIsSuppressed(OblaLio.IHasSuppressState eval)
        {
            return SuppressAttributeHelper.IsSuppressed(eval as IEvaluation);
        }

        public static void SetIsSuppressed(OblaLio.IHasSuppressState eval, bool? suppress)
        {
            // Only an explicit true adds the attribute; false and null both remove it, so null
            // does not mean leave unchanged.
            if (suppress is bool value && value)
            {
                SuppressAttributeHelper.SetSuppressAttribute(eval as IEvaluation, true);
            }
            else
            {
                SuppressAttributeHelper.RemoveSuppressAttribute(eval as IEvaluation);
            }
        }
    }
}
