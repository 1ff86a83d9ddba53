/*
 * Lets the user pick subdivision faces or edges and shows a live preview of bridging them. Each
 * time the handler is enabled or a click is made, UpdatePreview copies the bodies that own the
 * selection, moves the copies into occurrence space, merges a second body into the first copy and
 * bridges the matching edges or faces on that copy. The resulting body is kept in subDPreview, and
 * Render draws it. The Complete command runs the real bridge on the current selection and then
 * clears the preview.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  internal class SubDBridgeHandler : BaseSubDSelectHandler
  {
    /// <summary>
    /// Holds the preview body and the faces the bridge creates; after a successful bridge it holds
    /// the copied body, which is otherwise disposed.
    /// </summary>
    readonly CreateSubDPreview subDPreview = new CreateSubDPreview();
    readonly SubDBridgeTool _tool;

    public SubDBridgeHandler(IInteractionWindow window, SubDBridgeTool tool) : base(window) { _tool = tool; }

    /// <summary>
    /// Accepts a pick only if its master is a face or an edge whose modeler geometry is
    /// subdivision; a null target is refused.
    /// </summary>
    public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
    {
      if (target == null)
        return false;
      var evaluation = target.GetMaster();
      var face = evaluation as INominalFace;
      if (face != null && face.ModelerFace is ISubDivFace)
        return true;
      var edge = evaluation as INominalEdge;
      if (edge != null && edge.ModelerEdge is ISubDivEdge)
        return true;
      return false;
    }

    public override bool IsEnabled
    {
      get { return base.IsEnabled; }
      set
      {
        // Skipping an unchanged value keeps the Complete handlers from being added or removed
        // twice.
        if (value == IsEnabled)
          return;
        base.IsEnabled = value;
        SetCommandHandlers(value);
        if (value) UpdatePreview();
      }
    }

    /// <summary>
    /// Rebuilds the preview from scratch: the last preview is cleared first, so a selection that
    /// can't be bridged leaves nothing drawn.
    /// </summary>
    void UpdatePreview()
    {
      subDPreview.Reset();
      subDPreview.Solid = null;
      var selectedEdges = new List<INominalEdge>();
      var selectedFaces = new List<INominalFace>();
      // Sorts the selection into subdivision edges and faces, testing each item's master but
      // storing the selected item itself so its occurrence transform can be read later.
      foreach (IEvaluation i in Window.RootContext.Selection)
      {
        IEvaluation evaluation = i.GetMaster();
        if (evaluation is INominalEdge && ((INominalEdge)evaluation).ModelerEdge is ISubDivEdge)
          selectedEdges.Add(i as INominalEdge);
        else if (evaluation is INominalFace && ((INominalFace)evaluation).ModelerFace is ISubDivFace)
          selectedFaces.Add(i as INominalFace);
      }
      ISubDivBody newBody = null;
      ISubDivBody body = null;
      int faceOffset = 0;
      int edgeOffset = 0;
      ISubDivBody faceBody2 = null;
      // The edge path is taken only for exactly two edges; otherwise two or more faces can take
      // the face path.
      if (selectedEdges.Count == 2)
      {
        INominalEdge edge1 = selectedEdges[0].GetMaster();
        INominalEdge edge2 = selectedEdges[1].GetMaster();
        body = edge1.Parent.Form.Body as ISubDivBody;
        newBody = body.Copy(null) as ISubDivBody;
        INominalBodyOcc occ1 = selectedEdges[0].Parent as INominalBodyOcc;
        // The copy is moved by the first occurrence's transform so the preview lines up with what
        // is on screen; an identity matrix is skipped.
        if (occ1 != null)
        {
          var matrix = occ1.TransformFromMaster;
          if (!matrix.IsIdentity)
            newBody.Transform(matrix);
        }
        // Edges on different parents need their second body copied, transformed and merged into
        // newBody; edgeOffset records newBody's edge count before the merge so the second body's
        // edge indices can be shifted later.
        if (edge2.Parent != edge1.Parent)
        {
          ISubDivBody body2 = edge2.Parent.Form.Body.Copy(null) as ISubDivBody;
          INominalBodyOcc occ2 = selectedEdges[1].Parent as INominalBodyOcc;
          if (occ2 != null)
          {
            var matrix = occ2.TransformFromMaster;
            if (!matrix.IsIdentity)
              body2.Transform(matrix);
          }
          var bodies2 = new List<ISolidBody>() { body2 };
          edgeOffset = newBody.Edges.Count;
          newBody.CombineDisjointInPlace(bodies2);
          body2.Dispose();
        }
      }
      else if (newBody == null && selectedFaces.Count > 1)
      {
        ISubDivBody body2 = null;
        INominalFace face2 = null;
        // The first face fixes the main body, and body2 is the body of the first face found on a
        // different body; faces of any further body are ignored.
        foreach (INominalFace i in selectedFaces)
        {
          INominalFace face = i.GetMaster();
          if (body == null)
            body = face.Parent.Form.Body as ISubDivBody;
          else if (i.Parent.Form.Body != body && body2 == null)
          {
            body2 = face.Parent.Form.Body as ISubDivBody;
            face2 = i;
          }
        }
        newBody = body.Copy(null) as ISubDivBody;
        INominalBodyOcc occ1 = selectedFaces[0].Parent as INominalBodyOcc;
        if (occ1 != null)
        {
          var matrix = occ1.TransformFromMaster;
          if (!matrix.IsIdentity)
            newBody.Transform(matrix);
        }
        if (body2 != null)
        {
          // faceOffset is the main body's face count, which the face mapping adds to the second
          // body's face indices. For example, with 12 faces in the main body, face 3 of the second
          // body is looked up as 15 in the combined copy.
          faceOffset = body.Faces.Count;
          faceBody2 = body2;
          ISubDivBody body2Copy = body2.Copy(null) as ISubDivBody;
          INominalBodyOcc occ2 = face2.Parent as INominalBodyOcc;
          if (occ2 != null)
          {
            var matrix = occ2.TransformFromMaster;
            if (!matrix.IsIdentity)
              body2Copy.Transform(matrix);
          }
          var bodies = new List<ISolidBody>() { body2Copy };
          newBody.CombineDisjointInPlace(bodies);
          // The transformed second copy is disposed once it has been merged in, since only newBody
          // is kept.
          body2Copy.Dispose();
        }
      }
      if (newBody != null)
      {
        List<IEdge> edges = new List<IEdge>();
        HashSet<IFace> faces = new HashSet<IFace>();
        // Maps each selected edge to its counterpart in newBody by index. Edges of the main body
        // keep their index, and others get edgeOffset added. Edges that can't be found are
        // dropped.
        foreach (INominalEdge e in selectedEdges)
        {
          INominalEdge edge = e.GetMaster();
          ISubDivEdge modelerEdge = edge.ModelerEdge as ISubDivEdge;
          if (modelerEdge != null)
          {
            if (edge.ModelerEdge.Body == body)
            {
              int index = body.GetEdgeIndex(modelerEdge);
              IEdge actualEdge = newBody.GetIEdgeFromIndex(index);
              if (actualEdge != null)
                edges.Add(actualEdge);
            }
            else
            {
              int index = (edge.Parent.Form.Body as ISubDivBody).GetEdgeIndex(modelerEdge);
              if (index != -1)
                index += edgeOffset;
              IEdge actualEdge = newBody.GetIEdgeFromIndex(index);
              if (actualEdge != null)
                edges.Add(actualEdge);
            }
          }
        }
        // Faces go into a HashSet, so a face picked twice is bridged once.
        foreach (INominalFace i in selectedFaces)
        {
          INominalFace face = i.GetMaster();
          ISubDivFace modelerFace = face.ModelerFace as ISubDivFace;
          if (modelerFace != null)
          {
            if (face.ModelerFace.Body == body)
            {
              int index = body.GetFaceIndex(modelerFace);
              IFace actualFace = newBody.GetIFaceFromIndex(index);
              if (actualFace != null)
                faces.Add(actualFace);
            }
            else
            {
              // Only a face on the second body is shifted into the combined copy; faces of other
              // bodies are skipped. A -1 index stays unshifted so no wrong face is picked.
              if (face.Parent.Form.Body != faceBody2)
                continue;
              int index = (face.Parent.Form.Body as ISubDivBody).GetFaceIndex(modelerFace);
              if (index != -1)
                index += faceOffset;
              IFace actualFace = newBody.GetIFaceFromIndex(index);
              if (actualFace != null)
                faces.Add(actualFace);
            }
          }
        }
        List<IFace> newFaces = null;
        // Two mapped edges are bridged as a pair. Failing that, two or more distinct mapped faces
        // are bridged.
        if (edges.Count == 2)
          newFaces = newBody.BridgeInPlace(edges);
        else if (faces.Count > 1)
          newFaces = newBody.BridgeInPlace(faces);
        // On success the preview takes newBody, so it must not be disposed here. An empty or null
        // result disposes the copy instead.
        if (newFaces != null && newFaces.Count > 0)
        {
          subDPreview.Solid = newBody;
          subDPreview.Faces = newFaces.ToArray();
          Window.UpdateScenes();
          return;
        }
        newBody.Dispose();
        subDPreview.Solid = null;
      }
    }

    public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
      dialog.AddButton(UICommandManager.Instance.GetUICommand("SubDBridgeToolSelect"));
      dialog.AddButton(UICommandManager.Instance.GetUICommand("SubDBridgeToolComplete"));
    }

    /// <summary>
    /// Adds the Complete command's execute and update handlers when add is true and removes them
    /// when it is false; IsEnabled calls this whenever it changes.
    /// </summary>
    protected void SetCommandHandlers(bool add)
    {
      UICommandHelper.SetCommandHandlers("SubDBridgeToolComplete", SubDBridgeToolComplete_Execute, SubDBridgeToolComplete_Update, add);
    }

    /// <summary>
    /// Does nothing unless the tool is active and a window is active. The command works on the live
    /// selection, not on the preview copy, and the preview is cleared afterwards.
    /// </summary>
    void SubDBridgeToolComplete_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive) return;
      var ActiveWindow = InteractionWindow.ActiveWindow;
      if (ActiveWindow == null) return;
      SubDBridgeCommand subDBridgeCommand = new SubDBridgeCommand(ActiveWindow, ActiveWindow.RootContext.Selection);
      Session.Current.ExecuteCommand(subDBridgeCommand);
      subDPreview.Reset();
      subDPreview.Solid = null;
    }

    /// <summary>
    /// Enables Complete once more than one subdivision item is selected, counting faces and edges
    /// together. For example, one face and one edge give a count of 2, which enables it.
    /// </summary>
    void SubDBridgeToolComplete_Update(object sender, EventArgs e)
    {
      if (!IsActive) return;
      var Selection = InteractionWindow.ActiveWindow.RootContext.Selection;
      UICommand uiCommand = (UICommand)sender;
      int numSelectedFaces = 0;
      int numSelectedSubd = 0;
      int numSelectedSubdEdges = 0;
      foreach (IEvaluation i in Selection)
      {
        IEvaluation evaluation = i.GetMaster();
        INominalFace face = evaluation as INominalFace;
        if (face != null && face.ModelerFace is ISubDivFace)
        {
          numSelectedFaces++;
          numSelectedSubd++;
          continue;
        }
        INominalEdge edge = evaluation as INominalEdge;
        if (edge != null && edge.ModelerEdge is ISubDivEdge)
        {
          numSelectedFaces++;
          numSelectedSubdEdges++;
        }
      }
      bool temp = numSelectedFaces > 1;
      uiCommand.Enabled = temp;
    }

    /// <summary>
    /// After the base click handling, the preview is rebuilt from the selection as it then stands.
    /// </summary>
    public override void StartClick(ILine cursorRay)
    {
      base.StartClick(cursorRay);
      UpdatePreview();
    }

    /// <summary>
    /// Draws the preview only when a bridge produced a body. The method returns true whether or not
    /// anything was drawn.
    /// </summary>
    public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
    {
      if (subDPreview.Solid != null)
        GraphicsScene.DrawSubDPreview(graphics, subDPreview);
      return true;
    }
  }
}
