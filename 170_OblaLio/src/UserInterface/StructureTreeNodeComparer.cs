/*
 * Orders structure tree nodes and their tags. Expansion nodes first sort by the sort value of the
 * type they stand for. Tags then go through a chain of tie-breakers: type sort value, mating
 * condition master Id, redline sort key, component order when the option is on, drawing sheet
 * index and document name. Node text is compared last, only under certain legacy behaviour checks.
 * Each step runs only while the earlier ones tie, so the first nonzero result decides.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Connect;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    class CustomTreeNodeComparer : IComparer<CustomTreeNode>, IComparer
    {
    int IComparer.Compare(object nodeA, object nodeB)
    {
      return Compare((CustomTreeNode)nodeA, (CustomTreeNode)nodeB);
    }

    public int Compare(CustomTreeNode nodeA, CustomTreeNode nodeB)
    {
      int result = CompareExpansionNodes(nodeA, nodeB);
      if (result != 0)
        return result;

      result = TagComparer.CompareTags(nodeA.Tag, nodeB.Tag);
      if (result != 0)
        return result;

      // At this point result is 0; text is compared only when one of these LegacyBehavior checks
      // holds, otherwise the nodes stay equal.
      if (LegacyBehavior.IsLegacy(1.132))
      {
        result = string.Compare(nodeA.Text, nodeB.Text);
      }
      else if (LegacyBehavior.IsLegacy(1.233))
      {
        result = StringLogicalComparer.Compare(nodeA.Text, nodeB.Text);
      }

      return result;
    }

    /// <summary>
    /// An expansion node compared with an ordinary node uses its subject type against the other
    /// node's tag type, and on a tie it sorts after, so a "more" node follows the regular nodes of
    /// the same kind. Two expansion nodes differ only by subject type.
    /// </summary>
    static int CompareExpansionNodes(TreeNode nodeA, TreeNode nodeB)
    {
      var expA = nodeA as ExpansionNode;
      var expB = nodeB as ExpansionNode;
      if (expA != null && expB != null)
      {
        int result = CompareTypes(expA.SubjectType, expB.SubjectType);
        if (result != 0)
          return result;

        return 0;
      }
      if (expA != null)
      {
        // Here nodeB.Tag must be non-null, because its type is read.
        int result = CompareTypes(expA.SubjectType, nodeB.Tag.GetType());
        if (result != 0)
          return result;

        return 1;
      }
      if (expB != null)
      {
        int result = CompareTypes(nodeA.Tag.GetType(), expB.SubjectType);
        if (result != 0)
          return result;

        return -1;
      }
      return 0;
    }

    static int CompareTypes(Type typeA, Type typeB)
    {
      // The result is a difference of sort values; for example, 3 and 5 give -2.
      return SortValue.GetSortValue(typeA) - SortValue.GetSortValue(typeB);
    }
  }

    class TagComparer : IComparer
    {
      public int Compare(object tagA, object tagB)
      {
        return CompareTags(tagA, tagB);
      }

      public static int CompareTags(object tagA, object tagB)
      {
        // Two block volumes always compare equal and skip every later tie-breaker.
        if (tagA is IBlockVolume && tagB is IBlockVolume)
          return 0;

        int result = CompareTypes(tagA, tagB);
        if (result == 0)
        {
          if (tagA is IMatingCondition matingA && tagB is IMatingCondition matingB)
          {
            // Two mating conditions of equal sort value are ordered by master Id.
            return matingA.GetMaster().Id.CompareTo(matingB.GetMaster().Id);
          }
        }
        if (result == 0)
        {
          result = CompareRedlineComponents(tagA, tagB);
        }
        // Both positions are looked up in the Components of dyadicA's parent part, and the
        // difference of the indices gives the solve order.
        if (result == 0 && IncubatorOptions.Default.SortComponentsInSolveOrder)
        {
          if (tagA is IPartOcc occA && tagB is IPartOcc occB)
          {
            var dyadicA = (IComponent)occA.ImmediateInstance;
            var dyadicB = (IComponent)occB.ImmediateInstance;
            var components = ((IPart)dyadicA.Parent).Components;
            return components.IndexOf(dyadicA) - components.IndexOf(dyadicB);
          }
        }
        if (result == 0)
        {
          result = CompareDrawingSheets(tagA, tagB);
        }
        if (result == 0)
        {
          result = CompareEvalContexts(tagA, tagB);
        }
        if (result == 0 && !(LegacyBehavior.IsLegacy(1.235)))
        {
          if (tagA is IEvaluation evalA && tagB is IEvaluation evalB &&
            LegacyBehavior.IsLegacy(1.241))
          {
            return 1;
          }
        }
        return result;
      }

      /// <summary>
      /// Returns 0 unless both tags are eval contexts; otherwise it compares their document names.
      /// </summary>
      private static int CompareEvalContexts(object tagA, object tagB)
      {
        var contextA = tagA as IEvalContext;
        var contextB = tagB as IEvalContext;
        if (contextA == null || contextB == null)
          return 0;

        return DocManager.Instance.GetDocumentName(contextA.Document).CompareTo(
          DocManager.Instance.GetDocumentName(contextB.Document));
      }

      private static int CompareDrawingSheets(object tagA, object tagB)
      {
        var sheetA = tagA as OblaLio.Drawing.IDrawingSheet;
        var sheetB = tagB as OblaLio.Drawing.IDrawingSheet;
        if (sheetA == null || sheetB == null)
          return 0;

        var drawingA = sheetA.Parent;
        var drawingB = sheetB.Parent;

        // Sheets are ordered by the difference of their indices.
        return sheetA.Index - sheetB.Index;
      }

      /// <summary>
      /// A tag that is not a part occurrence passes a null component to RedlineComponentSortKey.
      /// </summary>
      private static int CompareRedlineComponents(object tagA, object tagB)
      {
        if (tagA == null || tagB == null)
          return 0;

        var occA = tagA as IPartOcc;
        var occB = tagB as IPartOcc;
        var dyadicA = occA?.ImmediateInstance as IComponent;
        var dyadicB = occB?.ImmediateInstance as IComponent;
        var redlineA = RedlineDiffHelper.RedlineComponentSortKey(dyadicA);
        var redlineB = RedlineDiffHelper.RedlineComponentSortKey(dyadicB);
        return redlineA - redlineB;
      }

      private static int CompareTypes(object tagA, object tagB)
      {
        return GetSortValue(tagA) - GetSortValue(tagB);
      }

      /// <summary>
      /// Evaluations use SortValue, contexts get 0 and every other tag gets 999; for example, a
      /// string tag sorts after an evaluation whose sort value is below 999.
      /// </summary>
      private static int GetSortValue(object tag)
      {
        var evaluation = tag as IEvaluation;
        if (evaluation != null)
        {
          return SortValue.GetSortValue(evaluation);
        }
        if (tag is IEvalContext)
        {
          return 0;
        }
        else
        {
          return 999; // sort unkown types last
        }
      }
    }
}
