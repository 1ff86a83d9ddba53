/*
 * Holds the curved, array and circular pattern dimensioning schemes and feeds them the selected
 * pattern members. Enable creates the three schemes only when an active window exists, and Disable
 * disposes and removes them. Update collects the selected members and offers them to each scheme
 * in list order. Once a scheme reports that it updated, later schemes receive an empty list, so
 * only the first updating scheme sees the members.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
  #region PatternDimensioningSchemeManager

  public class PatternDimensioningSchemeManager
  {
    #region internals

    internal List<PatternDimensioningScheme> PatternDimSchemes => patternDimSchemes;

    #endregion


    #region private members

    private List<PatternDimensioningScheme> patternDimSchemes = new List<PatternDimensioningScheme>();

    #endregion

    #region private methods

    /// <summary>
    /// A null context yields an empty set; faces are upselected to their pattern members only when
    /// LegacyHelper.UpselectPatternMembers is on.
    /// </summary>
    ICollection<IPatternMemberBase> GetSelectedPatternMembers(IInteractionContext context)
    {
      Set<IPatternMemberBase> members = new Set<IPatternMemberBase>();
      if (context == null) return members;

      members.AddRange(PatternCommandHelper.GetSelectedPatternMembers(context.Selection));
      if (LegacyHelper.UpselectPatternMembers)
        members.AddRange(PatternBaseHelper.GetSelectedPatternMembersFromFaces(context.Selection));

      return members;
    }

    #endregion

    #region public methods

    public void Update(IInteractionContext context, GraphicsScene view, bool createInformational,
      ISelectionToolProxy curToolProxy = null, SelectionToolProxyAction patternDrivingDimensionAction = SelectionToolProxyAction.None)
    {
      var members = GetSelectedPatternMembers(context);
      foreach (var dimensioningScheme in patternDimSchemes)
      {
        bool updated = dimensioningScheme.Update(members, view, createInformational, curToolProxy, patternDrivingDimensionAction);
        if (updated)
        {
          // Later schemes are still called, but with no members.
          members = new List<IPatternMemberBase>();
        }
      }
    }

    public void Enable(RootUIObject rootUIObject)
    {
      // With no active window the current scheme list is left as it is.
      if (InteractionWindow.ActiveWindow == null) return;

      patternDimSchemes = new List<PatternDimensioningScheme>
      {
        new PatternCurvedDimensioningScheme(rootUIObject),
        new PatternArrayDimensioningScheme(rootUIObject),
        new PatternCircularDimensioningScheme(rootUIObject)
      };
    }

    /// <summary>
    /// Afterwards Update iterates an empty list and does nothing until Enable runs again.
    /// </summary>
    public void Disable()
    {
      foreach (var dimensioningScheme in patternDimSchemes)
      {
        dimensioningScheme.Dispose();
      }
      patternDimSchemes.Clear();
    }

    #endregion
  }

  #endregion
}
