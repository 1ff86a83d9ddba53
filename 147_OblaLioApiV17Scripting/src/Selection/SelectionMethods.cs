/*
 * Extension helpers that turn a selection into evaluations and express a mesh point as script
 * text, plus the exception raised when a selection resolves to nothing. GetEvaluations rejects an
 * invalid selection. TryGetEvaluations instead filters out deleted items. Both unwrap the items
 * through DocObjectGeneral.
 */
namespace OblaLio.Api.V17.Scripting.Selection {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Modeler = OblaLio.Api.V17.Modeler;
  using OblaLio.Api;
  using OblaLio.Api.V17;
  using OblaLio.Api.V17.Scripting;
  using OblaLio.Api.V17.Scripting.Internal;
  using OblaLio.Api.V17.Scripting.Selection;


  /// <summary>Methods to process Selection.</summary>
  internal static class SelectionMethods {
    /// <summary>Gets the evaluations for all the items in the selection.</summary>
    public static System.Collections.Generic.ICollection<OblaLio.IEvaluation> GetEvaluations(this ISelection selection) {
      // A deleted or invalid selection fails at once instead of having its items unwrapped.
      if (!selection.IsValid()) {
        throw new InvalidOperationException("Using an invalid or deleted Selection");
      }
      return DocObjectGeneral.Unwrap("docObjects", selection.Items);
    }
    public static System.Collections.Generic.ICollection<OblaLio.IEvaluation> TryGetEvaluations(this ISelection selection) {
      // No validity check is made here; deleted items are dropped instead. The cast requires every
      // item to implement IDeletable, otherwise an InvalidCastException is thrown.
      return DocObjectGeneral.Unwrap("docObjects", selection.Items.Where(i => !((IDeletable)i).IsDeleted).ToList());
    }
    /// <summary>Get the mesh index for a mesh point.</summary>
    /// <param name="point">The mesh point.</param>
    /// <returns>The index String of the mesh point.</returns>
    public static System.String GetIndexString(this OblaLio.IMeshPoint point) {
      // If the parent's index text is M and the point's topology is a vertex with index 3, the
      // result is "M.GetVertex(3)". Edges and faces use GetEdge and GetFace.
      var meshString = ScriptingHelper.ToIndex(point.Parent);
      var meshTopology = MeshPointHelper.GetTopology(point);
      var index = meshTopology.Index;
      
      if (meshTopology is Modeler.MeshVertex) {
        return string.Format("{0}.GetVertex({1})", meshString, index);
      }
      if (meshTopology is Modeler.MeshEdge) {
        return string.Format("{0}.GetEdge({1})", meshString, index);
      }
      if (meshTopology is Modeler.MeshFace) {
        return string.Format("{0}.GetFace({1})", meshString, index);
      }
      // Returns null for any other topology type, so callers must check the result.
      return null;
    }
  }
  
  /// <summary>Exception class for not being able to Select an object.</summary>
  internal class EmptySelectionException : System.Exception {
    /// <summary>
    /// Only this overload puts details in the message, naming the unresolved ids. The IDocObject
    /// and IEvaluation overloads ignore their argument.
    /// </summary>
    internal EmptySelectionException(string ids) : base(string.Format("Empty selection, unable to resolve the following id: {0}.", ids)) {}
    internal EmptySelectionException(IDocObject docObject) : base("Empty selection, trying to select a deleted object.") {}
    internal EmptySelectionException(OblaLio.IEvaluation eval) : base("Empty selection, trying to select a deleted object.") {}
    internal EmptySelectionException() : base("Empty selection, unable to select object.") {}
  }
}
