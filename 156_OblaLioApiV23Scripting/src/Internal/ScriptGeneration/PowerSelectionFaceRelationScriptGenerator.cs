/*
 * Turns an inferred face relation into the text of one PowerSelection.Faces call for a generated
 * script. The relation type picks the call. Seed selection text comes from
 * ScriptingHelper.GenerateSelection and options text from PowerSelectionScriptGeneratorHelper. The
 * three fillet relations hand off to PowerSelectionRoundScriptGenerator by building a
 * FilletFaceScripter, and the hole-radius relation hands off to
 * PowerSelectionSurfaceHoleScriptGenerator. Relation types with no script form return null, and a
 * type that has no case throws.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class PowerSelectionFaceRelationScriptGenerator : ScriptGenerator<Inference.FaceRelationScripter>
  {
    public override string GenerateScript(Inference.FaceRelationScripter initializer)
    {
      string searchInfoCode;

      // A case that returns null tells the caller that this relation has no script form. A value
      // with no case at all reaches the exception after the switch.
      switch (initializer.RelationType)
      {
        case Inference.FaceInferredRelation.RelationType.ConcentricHole:
          // When other bodies are listed, SearchAllBodies is set before the options text is built,
          // so the generated options cover every body instead of only the seed's. The same step is
          // repeated for the cylinder, section, coincident and equal-radius cases.
          if (initializer.SearchInfo.OtherBodies.Count > 0) initializer.SearchInfo.SearchAllBodies = true;
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          return $"PowerSelection.Faces.CoaxialHole({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode})";
        case Inference.FaceInferredRelation.RelationType.ConcentricProtrusion:
          if (initializer.SearchInfo.OtherBodies.Count > 0) initializer.SearchInfo.SearchAllBodies = true;
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          return $"PowerSelection.Faces.CoaxialProtrusion({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode})";
        case Inference.FaceInferredRelation.RelationType.ConcentricCylinder:
          if (initializer.SearchInfo.OtherBodies.Count > 0) initializer.SearchInfo.SearchAllBodies = true;
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          return $"PowerSelection.Faces.CoaxialCylinder({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode})";
        case Inference.FaceInferredRelation.RelationType.Concentric:
          // Coaxial, Protrusions and Depressions take only the seed selection and no options text.
          return $"PowerSelection.Faces.Coaxial({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";
        case Inference.FaceInferredRelation.RelationType.Protrusion:
          return $"PowerSelection.Faces.Protrusions({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";
        case Inference.FaceInferredRelation.RelationType.Depression:
          return $"PowerSelection.Faces.Depressions({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";
        case Inference.FaceInferredRelation.RelationType.OpenEnd:
          // The helper is called without the third argument, and InnerFaces receives only the
          // options text and no seed selection.
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems);

          return $"PowerSelection.Faces.InnerFaces({searchInfoCode})";
        // A pattern relation of this kind is not written as script, so the caller gets null.
        case Inference.FaceInferredRelation.RelationType.CircularPattern:
          return null;
        case Inference.FaceInferredRelation.RelationType.ConstantParallelSection:
          if (initializer.SearchInfo.OtherBodies.Count > 0) initializer.SearchInfo.SearchAllBodies = true;
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          return $"PowerSelection.Faces.ByEqualRadiusFillet({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode})";
        case Inference.FaceInferredRelation.RelationType.ByEqualRadiusNonPreview:
          // Greater with no filter makes the round generator take its ByRoundRadius branch, with
          // the comparison mapped through SearchCriteriaHelper.GetExternal.
          Inference.FilletFaceRelation.FilletComparison comparison = Inference.FilletFaceRelation.FilletComparison.Greater;
          Inference.FilletFaceRelation.FilletFilter filter = Inference.FilletFaceRelation.FilletFilter.None;

          var scripter = new Inference.FilletFaceScripter(comparison, filter, initializer.SearchInfo)
          {
            SeedItems = initializer.SeedItems
          };

          return new PowerSelectionRoundScriptGenerator().GenerateScript(scripter);
        case Inference.FaceInferredRelation.RelationType.VariableRoundNonPreview:
          // Variables declared in one switch section are in scope for the whole switch block, so
          // this case assigns the comparison and filter declared above instead of redeclaring
          // them. Each case assigns them before use.
          comparison = Inference.FilletFaceRelation.FilletComparison.VariableRound;
          filter = Inference.FilletFaceRelation.FilletFilter.None;

          scripter = new Inference.FilletFaceScripter(comparison, filter, initializer.SearchInfo)
          {
            SeedItems = initializer.SeedItems
          };

          // With VariableRound the round generator emits ByVariableRound, and it builds its
          // options text without the seed flag.
          return new PowerSelectionRoundScriptGenerator().GenerateScript(scripter);
        case Inference.FaceInferredRelation.RelationType.RoundChainNonPreview:
          comparison = Inference.FilletFaceRelation.FilletComparison.RoundChain;
          filter = Inference.FilletFaceRelation.FilletFilter.None;

          scripter = new Inference.FilletFaceScripter(comparison, filter, initializer.SearchInfo)
          {
            SeedItems = initializer.SeedItems
          };

          // With RoundChain the round generator emits ByRoundChain with only the radius or seed
          // argument.
          return new PowerSelectionRoundScriptGenerator().GenerateScript(scripter);
        case Inference.FaceInferredRelation.RelationType.ConstantChamfer:
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          // SmallerOrEqual is fixed here, so the script selects chamfers whose length is at most
          // that of the seeds.
          return
            $"PowerSelection.Faces.ByChamferLength({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode}, \n\tSearchCriteria.SizeComparison.{(global::OblaLio.Api.V23.SearchCriteria.SizeComparison.SmallerOrEqual)})";
        case Inference.FaceInferredRelation.RelationType.ThinAdjacent:
          return $"PowerSelection.Faces.ThinAdjacent({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";
        case Inference.FaceInferredRelation.RelationType.ThinAdjacentSameOffset:
          return $"PowerSelection.Faces.ThinAdjacentSameOffset({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";
        case Inference.FaceInferredRelation.RelationType.DifferenceFace:
          return null;
        case Inference.FaceInferredRelation.RelationType.Coincident:
          if (initializer.SearchInfo.OtherBodies.Count > 0) initializer.SearchInfo.SearchAllBodies = true;
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          return $"PowerSelection.Faces.Coincident({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode})";
        case Inference.FaceInferredRelation.RelationType.PatternRootFaceMember:
          // The explicit False is the only difference from the linear case below, which leaves
          // that argument out and so takes the script function's own default.
          return $"PowerSelection.Faces.PatternMember({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, False)";
        case Inference.FaceInferredRelation.RelationType.LinearPatternRootFaceMember:
          return $"PowerSelection.Faces.PatternMember({ScriptingHelper.GenerateSelection(initializer.SeedItems)})";
        case Inference.FaceInferredRelation.RelationType.DADEquivalentMember:
          return null;
        case Inference.FaceInferredRelation.RelationType.EqualRadiusCylinder:
          if (initializer.SearchInfo.OtherBodies.Count > 0) initializer.SearchInfo.SearchAllBodies = true;
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          return $"PowerSelection.Faces.ByEqualRadiusCylinder({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode})";
        case Inference.FaceInferredRelation.RelationType.EqualRadiusProtrusion:
          if (initializer.SearchInfo.OtherBodies.Count > 0) initializer.SearchInfo.SearchAllBodies = true;
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          return $"PowerSelection.Faces.ByEqualRadiusProtrusion({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode})";
        case Inference.FaceInferredRelation.RelationType.ConstantArea:
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          // Equal is fixed here, so the script selects faces with the same area as the seeds.
          return
            $"PowerSelection.Faces.ByArea({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode}, \n\tSearchCriteria.SizeComparison.{(global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)})";
        case Inference.FaceInferredRelation.RelationType.BySurfaceHoleRadius:
          // Less is passed as the hole comparison, and the surface-hole generator turns it into
          // the script's SizeComparison name through GetExternal.
          var holeScripter = new Inference.HoleFaceScripter(Inference.HoleFaceRelation.HoleComparison.Less, initializer.SearchInfo)
          {
            SeedItems = initializer.SeedItems
          };
          return new PowerSelectionSurfaceHoleScriptGenerator().GenerateScript(holeScripter);
        case Inference.FaceInferredRelation.RelationType.ByRoundChainEnd:
          return null;
        case Inference.FaceInferredRelation.RelationType.ByColor:
          searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

          return $"PowerSelection.Faces.ByColor({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode})";
        case Inference.FaceInferredRelation.RelationType.VertexCoincident:
          return null;
        case Inference.FaceInferredRelation.RelationType.MeshControlMember:
          // With no seed items, the call gets only the fixed options text
          // PowerSelectOptions(True).
          if (initializer.SeedItems != null)
          {
            searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

            return $"PowerSelection.Faces.WithMeshControl({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode})";
          }

          searchInfoCode = "PowerSelectOptions(True)";

          return $"PowerSelection.Faces.WithMeshControl({searchInfoCode})";
        case Inference.FaceInferredRelation.RelationType.ContactRegionFace:
          return null;
        case Inference.FaceInferredRelation.RelationType.MeshControlElementSize:
          return null;
        case Inference.FaceInferredRelation.RelationType.MeshInflationMember:
          // Follows the same null-seed rule as the mesh control case, but emits WithMeshInflation.
          if (initializer.SeedItems != null)
          {
            searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

            return $"PowerSelection.Faces.WithMeshInflation({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode})";
          }

          searchInfoCode = "PowerSelectOptions(True)";

          return $"PowerSelection.Faces.WithMeshInflation({searchInfoCode})";
      }

      // Reached only for a relation type that none of the cases above lists.
      throw new System.ArgumentOutOfRangeException();
    }
  }
}
