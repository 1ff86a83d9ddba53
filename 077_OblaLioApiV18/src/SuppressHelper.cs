/*
 * Connects objects that carry a suppress state to SuppressAttributeHelper, which takes
 * IEvaluation, by casting each one with as. Only a true flag adds the suppress attribute; false
 * and null both remove it.
 */
#pragma warning disable 1591 // do not require xml doc comments
namespace OblaLio.Api.V18
{
  using Scripting;
  using Sketch;
  using UserInterface;

  internal static class SuppressHelper
  {
    public static bool CanSuppress(IHasSuppressState eval)
    {
      return SuppressAttributeHelper.CanSuppress(eval as IEvaluation);
    }

    public static bool GetIsSuppressed(IHasSuppressState eval)
    {
      return SuppressAttributeHelper.IsSuppressed(eval as IEvaluation);
    }

    public static void SetIsSuppressed(IHasSuppressState eval, bool? suppress)
    {
      if (suppress == true)
        SuppressAttributeHelper.SetSuppressAttribute(eval as IEvaluation, true);
      else
        SuppressAttributeHelper.RemoveSuppressAttribute(eval as IEvaluation);
    }
  }
}
