namespace OblaLio.UserInterface
{
  public static class MeshReplaceHelper
  {
    /// <summary>
    /// Deleted or missing evaluations on either side are ignored, so the copy never touches a
    /// removed part.
    /// </summary>
    public static void TransferProperties(IEvaluation newEval, IEvaluation origOcc)
    {
      if (newEval == null || newEval.IsDeleted || origOcc == null || origOcc.IsDeleted)
        return;

      CopySuppressedAttribute(newEval, origOcc);
    }

    private static void CopySuppressedAttribute(IEvaluation newEval, IEvaluation origOcc)
    {
      if (SuppressAttributeHelper.IsSuppressed(origOcc))
      {
        // remove the supressed attribute first, if we put it on first, it will just go away when we merge body onto top level
        SuppressAttributeHelper.RemoveSuppressAttribute(origOcc);

        // The flag is set on the occurrence under the new evaluation that matches the original
        // one, not on newEval itself.
        SuppressAttributeHelper.SetSuppressAttribute(Occurrence.GetEquivalentOccurrence(origOcc, newEval), true);
      }
    }
  }
}
