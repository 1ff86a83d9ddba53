/*
 * Keeps, for a graphics window, the set of faces linked to the selected or preselected faces
 * through a composite face relationship. Both change notifications recompute the set through
 * UpdateRelationshipFaces, which passes the selection plus the preselection to
 * AddRelationshipFaces. For each selected face, or the face of a selected section curve, the faces
 * related to its master are mapped to occurrences equivalent to the selected face and added. The
 * selected faces themselves are then removed, so the set holds only their partners.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
  public class CompositeRelationshipDisplay : DisposableWithNotify
  {
    private GraphicsWindow window;
    private Set<INominalFace> relationshipFaces = new Set<INominalFace>();

    public CompositeRelationshipDisplay(GraphicsWindow window)
    {
      this.window = window;
    }

    public void UpdateDueToPreselectionChanged()
    {
      UpdateRelationshipFaces();
    }

    public void UpdateDueToSelectionChanged()
    {
      UpdateRelationshipFaces();
    }

    public Set<INominalFace> RelationshipFaces
    {
      get { return relationshipFaces; }
    }

    /// <summary>
    /// A section curve stands for the face it lies on; any other type gives null.
    /// </summary>
    private static INominalFace GetSelectedFace(IEvaluation eval)
    {
      if (eval == null)
        return null;
      INominalFace face = eval as INominalFace;
      if (face != null)
        return face;
      ISectionCurve sectionCurve = eval as ISectionCurve;
      if (sectionCurve != null)
        return sectionCurve.Face;
      return null;
    }

    private static void AddEquivalentOccurrence<TEvaluation>(Set<TEvaluation> set, IEvaluation possibleOcc,
      TEvaluation master)
      where TEvaluation : class, IEvaluation
    {
      // Maps a master face to the occurrence that matches possibleOcc; when there is none, nothing
      // is added.
      TEvaluation occurrence = Occurrence.GetEquivalentOccurrence(possibleOcc, master);
      if (occurrence != null)
        set.Add(occurrence);
    }

    private static void AddRelationshipFaces(Set<INominalFace> faces, IEnumerable<IEvaluation> selections)
    {
      if (faces == null || selections == null) return;

      Set<INominalFace> tempRelationshipFaces = new Set<INominalFace>();
      // faces is copied before it is handed to Walk.Over, because the loop body adds to faces.
      foreach (var eval in Walk.Over(faces.Copy(), selections))
      {
        INominalFace selectedFace = GetSelectedFace(eval);
        if (selectedFace != null && !selectedFace.IsDeleted)
        {
          INominalFace master = selectedFace.GetMaster();
          // Cleared for each face so that one face's partners are not mapped against another face.
          tempRelationshipFaces.Clear();
          if (FindRelationshipFaces(master, tempRelationshipFaces))
          {
            foreach (INominalFace face in tempRelationshipFaces)
              AddEquivalentOccurrence(faces, selectedFace, face);
          }
        }
      }

      // Removal comes after all additions, so a selected face that is also a partner of another
      // selected face is still left out.
      foreach (var eval in selections)
      {
        INominalFace selectedFace = GetSelectedFace(eval);
        if (selectedFace != null)
          faces.Remove(selectedFace);
      }
    }

    public void UpdateRelationshipFaces()
    {
      // Returns early when the preselection is neither a face nor a section curve and the set is
      // already empty.
      if (!(window.RootContext.Preselection is INominalFace) &&
          !(window.RootContext.Preselection is ISectionCurve) &&
          relationshipFaces.Count == 0)
        return;

      // Only an empty selection clears the set; otherwise faces added on earlier calls remain and
      // new ones are merged in.
      if (window.WindowContext.Selection.Count == 0)
      {
        relationshipFaces.Clear();
      }

      Set<IEvaluation> curSelection = new Set<IEvaluation>(window.WindowContext.Selection);
      if (window.WindowContext.Preselection != null)
        curSelection.Add(window.WindowContext.Preselection);

      if (curSelection.Count > 0)
        AddRelationshipFaces(relationshipFaces, curSelection);
    }

    /// <summary>
    /// Returns false when there is no relationship or it is deleted; on true, it appends the
    /// non-null faces without clearing relationshipsFaces.
    /// </summary>
    public static bool FindRelationshipFaces(INominalFace nomFace, Set<INominalFace> relationshipsFaces)
    {
      ICompositeFaceRelationship nomFaceRelationship =
        CompositeRelationshipHelper.FindFaceRelationship(nomFace);

      if (nomFaceRelationship == null || nomFaceRelationship.IsDeleted)
        return false;

      relationshipsFaces.AddRange(nomFaceRelationship.Faces.Filter(
        face => face != null));

      return true;
    }
  }
}
