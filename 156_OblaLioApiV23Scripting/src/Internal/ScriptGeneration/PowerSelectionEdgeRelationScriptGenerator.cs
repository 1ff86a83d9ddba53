/*
 * Turns an inferred edge relation into the text of one PowerSelection.Edges call for a generated
 * script. The relation type picks the call. Most cases that have a script form get their options
 * text from PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript and their seed selection
 * text from ScriptingHelper.GenerateSelection, then join the arguments with newline-and-tab
 * separators. Relation types with no script form return null, and a type that has no case throws.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class PowerSelectionEdgeRelationScriptGenerator : ScriptGenerator<Inference.EdgeRelationScripter>
  {
    public override string GenerateScript(Inference.EdgeRelationScripter initializer)
    {
      string searchInfoCode;

      // A case that returns null tells the caller that this relation cannot be written as script.
      // A value that matches no case falls through to the exception below.
      switch (initializer.RelationType)
      {
        case Inference.EdgeInferredRelation.RelationType.ConnectedFaceLoop:
          // The helper is called without the third argument, and BySurfaceLoops receives only the
          // options text, with no seed selection in front of it.
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems);

          return $"PowerSelection.Edges.BySurfaceLoops({searchInfoCode})";
        case Inference.EdgeInferredRelation.RelationType.ParallelLinearEdges:
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          // Interpolating the enum value writes its name, so the text ends in
          // SearchCriteria.SizeComparison.Equal and asks for edges whose length equals that of the
          // seeds.
          return $"PowerSelection.Edges.ByLength({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode}, \n\tSearchCriteria.SizeComparison.{(global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)})";
        case Inference.EdgeInferredRelation.RelationType.ParallelPlanarCurveEdges:
          return null;
        case Inference.EdgeInferredRelation.RelationType.ParallelNonPlanarEdges:
          return null;
        case Inference.EdgeInferredRelation.RelationType.PlanarParallelLinear:
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          return
            $"PowerSelection.Edges.ByLengthAndDirection({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode}, \n\tSearchCriteria.SizeComparison.{(global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)})";
        case Inference.EdgeInferredRelation.RelationType.PlanarOrthogonalLinear:
          return null;
        case Inference.EdgeInferredRelation.RelationType.SplitEdgeOff:
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          // This check runs after the options text is built, and it must come before First()
          // below, which would throw on an empty sequence.
          if (!initializer.SeedItems.Any()) return null;

          // The ray, pixel size and hit radius of the first seed are reused for every seed. Each
          // seed is rewrapped as a single-click selection point, so the selection text carries
          // pick data for each item.
          ISelectionInfo info = OblaLio.Commands.Scripting.SelectionInfoHelper.GetSelectionInfo(initializer.SeedItems.First());
          var list = initializer.SeedItems.Select(i => (ISelectionPoint)new SelectionPoint(i, new SelectionInfo(ClickType.Single, info.Ray, info.PixelSize, info.HitRadius))).ToList();

          return
            $"PowerSelection.Edges.ByLengthMatchingConnectingFaces({ScriptingHelper.GenerateSelection(list)}, \n\t{searchInfoCode})";
        case Inference.EdgeInferredRelation.RelationType.SourceTargetIsolatedCapEdge:
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          return
            $"PowerSelection.Edges.BySurfaceHoleRadius({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode}, \n\tSearchCriteria.SizeComparison.{(global::OblaLio.Api.V23.SearchCriteria.SizeComparison.SmallerOrEqual)})";
        case Inference.EdgeInferredRelation.RelationType.MeshControlMember:
          // With no seed items, the call gets only the fixed options text PowerSelectOptions(True)
          // and no selection argument.
          if (initializer.SeedItems != null)
          {
            searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

            return $"PowerSelection.Edges.WithMeshControl({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode})";
          }

          searchInfoCode = "PowerSelectOptions(True)";

          return $"PowerSelection.Edges.WithMeshControl({searchInfoCode})";
        case Inference.EdgeInferredRelation.RelationType.CylindricalRadiusEdge:
          return null;
        case Inference.EdgeInferredRelation.RelationType.TangentPair:
          return null;
      }

      // Reached only for a relation type that none of the cases above lists.
      throw new System.ArgumentOutOfRangeException();
    }
  }
}
