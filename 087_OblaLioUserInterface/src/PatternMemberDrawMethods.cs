/*
 * Draws a pattern member's live faces with the given selection style. When the legacy upselect
 * setting is on and the member is drawn as the selection subject, it also shades every other
 * member's live faces in the same pattern with a faint prehighlight.
 */
using OblaLio.Geometry;
using System;

namespace OblaLio.UserInterface
{
  [Extension(typeof(IPatternMember))]
  public class PatternMemberDrawMethods : IDrawMethods
  {
    public void Draw(DrawMethodsParams data)
    {
      IPatternMember patternMember = data.Master as IPatternMember;
      // A member that is not alive draws nothing, not even its siblings.
      if (!NominalHelper.IsAlive(patternMember))
        return;

      foreach (INominalFace nominalFace in patternMember.Faces)
      {
        if (NominalHelper.IsAlive(nominalFace))
          data.Scene.DrawObject(nominalFace, data.SelectionStyle);
      }

      if (LegacyHelper.UpselectPatternMembers && data.SelectionStyle.Type == SelectionType.Subject)
      {
        // Siblings use the prehighlight style with its alpha scaled to 0.4. The member itself is
        // skipped by reference comparison.
        SelectionStyle style = SelectionStyle.Prehighlight;
        style.AlphaScale = 0.4f;
        foreach (IPatternMember patternMember2 in patternMember.Parent.Members)
        {
          if (patternMember2 != patternMember)
          {
            foreach (INominalFace nominalFace in patternMember2.Faces)
            {
              if (NominalHelper.IsAlive(nominalFace))
                data.Scene.DrawFace(nominalFace, style, false, true);
            }
          }
        }
      }
    }

    public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
    {
      return null;
    }

    public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
    {
      return false;
    }

    public bool RenderingIsClipped
    {
      get
      {
        return false;
      }
    }
  }
}
