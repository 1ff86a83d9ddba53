/*
 * Builds the set of faces that a loop selection should produce from a preselected face and the
 * current selection. The loop is found from the face's kind, the window's section state and a
 * LoopSelectionState that each lookup updates. HandleFaceLoopSelection decides between toggling a
 * loop off and adding it, and TryGetLoopFaces picks the loop and records its start face in the
 * state.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
  public static class FaceSelectionHelper
  {
    public static ICollection<SelectionPoint> HandleFaceLoopSelection(
      LoopSelectionState selectionState,
      GraphicsWindow window,
      IEnumerable<SelectionPoint> selection,
      SelectMode selectMode,
      IEvaluation preselection,
      ISelectionInfo selectionInfo)
    {
      SelectionPointSet result = new SelectionPointSet();
      // With Ctrl the existing selection is kept and the loop is toggled: if the preselected face
      // is already selected, its loop is removed, or the face alone when no loop is found, and the
      // method returns.
      if (selectMode == SelectMode.Ctrl)
      {
        result.AddRange(selection);
        if (result.Contains(preselection))
        {
          INominalFace nominalFace = preselection as INominalFace;
          ICollection<IEvaluation> loopFaces;
          if (FaceSelectionHelper.TryGetLoopFaces(selectionState, window, nominalFace, out loopFaces))
            result.RemoveRange(loopFaces);
          else
            result.Remove(preselection);
          return (ICollection<SelectionPoint>) result;
        }
      }
      // Reached without Ctrl, or with Ctrl when the face was not yet selected; without Ctrl the
      // result starts empty, so the loop replaces the selection, and an empty set comes back if no
      // loop is found.
      if (FaceSelectionHelper.TryGetLoopFaces(selectionState, window, preselection as INominalFace, out ICollection<IEvaluation> faces))
      {
        foreach (IEvaluation evaluation in (IEnumerable<IEvaluation>) faces)
        {
          // Skips deleted faces and faces already present; each loop face must implement
          // IDeleteStateProvider or the cast throws.
          if (!result.Contains(evaluation) && !((IDeleteStateProvider) evaluation).IsDeleted)
            result.Add(new SelectionPoint(evaluation, selectionInfo));
        }
      }
      return (ICollection<SelectionPoint>) result;
    }

    private static bool TryGetLoopFaces(
      LoopSelectionState selectionState,
      GraphicsWindow window,
      INominalFace nomFace,
      out ICollection<IEvaluation> selection)
    {
      if (nomFace != null)
      {
        ICollection<INominalFace> collection = CollectionHelper.CreateNonNull<INominalFace>();
        // The section loop is used once per Extended state, because the state is set back to
        // Legacy right after.
        if (window.ShowCrossSections && !window.DeferSection && selectionState.CurrentSelectionLoop == SelectionLoop.Extended)
        {
          collection = window.DesignSection.GetConnectedFaceLoop(nomFace);
          selectionState.CurrentSelectionLoop = SelectionLoop.Legacy;
        }
        else
        {
          IFace modelerFace = ((IDesignFace) Occurrence.GetMaster<INominalFace>(nomFace)).ModelerFace;
          bool chainFound = false;
          // A fillet chain is accepted whenever one is found, unless SelectTangentArea is on; then
          // a single-face chain is not enough and the general tangent chain is used instead.
          if (FilletFace.IsFilletFace(modelerFace))
          {
            collection = ConnectivityHelper.GetTangentFilletChain(nomFace);
            if (!IncubatorOptions.SelectTangentArea)
              chainFound = collection != null;
            else if (collection != null && collection.Count > 1)
              chainFound = true;
          }
          else if (modelerFace is ISubDivFace)
          {
            collection = ConnectivityHelper.GetShorterSubDivTangentChain(nomFace);
            if (collection != null)
              chainFound = true;
          }
          if (!chainFound)
            collection = ConnectivityHelper.GetTangentChain(nomFace);
          selectionState.AdvanceCurrentSelectionLoop(LoopSelectionState.AdvanceOrder.Normal);
        }
        // The loop state was already advanced or reset above, so it changes even when no faces are
        // found.
        if (collection.Count > 0)
        {
          selection = (ICollection<IEvaluation>) new CollectionConverter<INominalFace, IEvaluation>(collection);
          selectionState.CurrentLoopStart = (IEvaluation) nomFace;
          return true;
        }
      }
      selection = EmptyCollection<IEvaluation>.Default;
      selectionState.CurrentLoopStart = (IEvaluation) null;
      return false;
    }
  }
}
