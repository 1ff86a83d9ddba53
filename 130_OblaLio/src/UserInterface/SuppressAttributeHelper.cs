/*
 * Stores an evaluation's suppressed flag as a SuppressedAttribute in its context's presentation
 * attribute table, keyed by the evaluation itself. An evaluation whose master is implicit never
 * reads as suppressed and is never written to. Writes and removals also require the evaluation to
 * be IHasSuppressState and allow suppression. Setting a value replaces any attribute already
 * stored. Copying walks a source subtree's attributes into the target table.
 */
namespace OblaLio.UserInterface
{
  using System.Collections.Generic;

  public static class SuppressAttributeHelper
  {
    public static bool CanSuppress(IEvaluation eval)
    {
      // Suppression is allowed only when the evaluation exposes IHasSuppressState, its master is
      // not implicit, and that state reports CanSuppress.
      return (eval is IHasSuppressState) && !Occurrence.GetMaster(eval).IsImplicit &&
        ((IHasSuppressState)eval).CanSuppress;
    }

    public static bool IsSuppressed(this IEvaluation eval)
    {
      if (eval == null || Occurrence.GetMaster(eval).IsImplicit)
        return false; // never suppressed

      IAttributeTable attrTable;
      SuppressedAttribute att;
      if (TryGetSuppressAttribute(eval, out att, out attrTable))
      {

        // A stored attribute with a null value reads as not suppressed, the same as having no
        // attribute.
        if (att.IsSuppressed.HasValue)
          return att.IsSuppressed.Value;

        return false;
      }

      return false;
    }

    public static bool TryGetSuppressAttribute(IEvaluation eval, out SuppressedAttribute att, out IAttributeTable attrTable)
    {
      att = null;
      attrTable = null;

      // attrTable stays null when eval is null or its master is implicit, so writers must check it
      // before use.
      if (eval != null && !Occurrence.GetMaster(eval).IsImplicit)
      {
        attrTable = GetAttributeTable(eval);
        if (attrTable != null)
        {
          att = attrTable.GetAttribute<SuppressedAttribute>(eval);
        }
      }
      return att != null;
    }

    public static void SetSuppressAttribute(IEvaluation eval, bool? suppressed)
    {
      if (!CanSuppress(eval)) return;

      IAttributeTable attrTable;
      SuppressedAttribute att;
      if (TryGetSuppressAttribute(eval, out att, out attrTable))
      {
        // The old attribute is removed first so only the new one stays keyed to eval. Passing null
        // still stores an attribute, whose null value reads as not suppressed.
        attrTable.Remove(eval, att);
      }

      if (attrTable != null)
      {
        att = SuppressedAttribute.Create(suppressed);
        attrTable.SetAttribute(eval, att);
      }
    }

    public static void RemoveSuppressAttribute(IEvaluation eval)
    {
      if (!CanSuppress(eval)) return;

      IAttributeTable attrTable;
      SuppressedAttribute att;
      if (TryGetSuppressAttribute(eval, out att, out attrTable))
      {
        attrTable.Remove(eval, att);
      }
    }

    public static IAttributeTable GetAttributeTable(IEvaluation eval)
    {
      return AppearanceHelper.GetPresentation(eval.Context).AttributeTable;
    }

    public static void CopySuppressAttributesFromSource(IEvaluation original, IEvaluation newOcc)
    {
      if (original == null || newOcc == null)
        return;

      var sourceDatabase = AppearanceHelper.GetPresentation(original.Context);
      var targetDatabase = AppearanceHelper.GetPresentation(newOcc.Context);

      IAttributeTable sourceAttributeTable = sourceDatabase.AttributeTable;
      // The target table is demanded before the source check, so it is created even when the
      // source has no table.
      IAttributeTable targetAttributeTable = targetDatabase.DemandAttributeTable();

      if (sourceAttributeTable == null)
        return;

      foreach (KeyValuePair<IEvaluation, SuppressedAttribute> suppressedAttribute in
        sourceAttributeTable.WalkAttributesOfEvalAndChildren<IEvaluation, SuppressedAttribute>(original))
      {
        // Each key from original's subtree is mapped to its equivalent occurrence relative to
        // newOcc, and the same attribute value is stored there.
        targetAttributeTable.SetAttribute(Occurrence.GetEquivalentOccurrence(newOcc, suppressedAttribute.Key),
          suppressedAttribute.Value);
      }
    }
  }
}
