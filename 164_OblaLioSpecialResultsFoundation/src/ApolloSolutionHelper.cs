/*
 * Finds, creates, clones and clears solutions in the current document, and lists the
 * boundary-condition types a solution type can create. GetActiveSolution takes the active
 * SolutionWrapper from ApolloDocumentHelper.CurrentDocument and matches it against the
 * ISpecialResultsSolution children of the given document's root part. With topology optimization
 * enabled it may substitute a replacement solution. GetCreatableTypes builds on the cached list
 * from InputManagerHelper and extends a copy of it.
 */
using ApolloSolutionDefinitionManaged;
using System.Collections.Generic;
using System.Linq;
using ApolloAdapter;

namespace OblaLio.SpecialResultsFoundation
{
  public class ApolloSolutionHelper
  {
    internal static uint GetSolutionId(SolutionWrapper solutionWrapper)
    {
      var inputManager = ApolloInputManager.Instance;
      var document = inputManager.CurrentDocument;
      var solutionContext = document.SolutionDefinitionContext;
      return solutionContext.SolutionRepo.GetId(solutionWrapper);
    }

    /// <summary>
    /// Linear search over the root part's solution children, matching by Equals on the unwrapped
    /// SolutionWrapper. It returns the first match, or null if there is none or the wrapper is
    /// null.
    /// </summary>
    static ISpecialResultsSolution GetSolutionEval(IDocument document, SolutionWrapper solutionWrapper)
    {
      Argument.IsNotNull(nameof(document), document);
      if (solutionWrapper == null)
        return null;
      var part = ApolloHelper.GetDocRootPart(document);
      var solutions = part.GetChildren<ISpecialResultsSolution>();
      foreach (var s in solutions)
      {
        if (s.SolutionWrapper.GetInternalType<SolutionWrapper>().Equals(solutionWrapper))
          return s;
      }
      return null;
    }

    public static ISpecialResultsSolution GetActiveSolution(IDocument document)
    {
      if (document == null)
        return null;
      var apolloDocument = ApolloDocumentHelper.CurrentDocument;
      // The search uses the document argument, but the active wrapper comes from
      // ApolloDocumentHelper.CurrentDocument. If the two differ, no child matches and the result
      // is null.
      var solution = GetSolutionEval(document, apolloDocument.ActiveSolution);

      if (solution != null &&
        TopologyOptimization.ApolloTopologyOptimizationInstance.IsEnabled)
      {
        // When topology optimization is enabled, a non-null replacement takes precedence over the
        // active solution. Otherwise the active solution is returned unchanged.
        ISpecialResultsSolution replacement = SpecialResultsLoadCase.GetReplacementCurrentSolution(solution);
        if (replacement != null)
          return replacement;
      }

      return solution;
    }

    public static bool IsActiveSolutionFluid()
    {
      return ApolloDocumentHelper.CurrentDocument.ActiveSolution.SolutionType == SolutionType.Cfd;
    }

    public static SolutionWrapper CreateSolution(SrSolutionType type, SrTimeIntegrationType behavior, string name)
    {
      // The direct enum casts require SrSolutionType and SrTimeIntegrationType to share numeric
      // values with SolutionType and SolutionBehavior.
      var solution = ApolloDocumentHelper.CurrentDocument.CreateSolution((SolutionType)type, (SolutionBehavior)behavior);
      solution.Name = name;
      return solution;
    }

    public static SolutionWrapper CloneSolution(SolutionWrapper solution)
    {
      var document = ApolloDocumentHelper.CurrentDocument;
      return document.CloneSolution(solution);
    }

    public static void ClearSolutionItems(SolutionWrapper solution)
    {
      var document = ApolloDocumentHelper.CurrentDocument;
      document.ClearSolutionItems(solution);
    }

    public static void ClearSolutionItems(SolutionWrapper solution, bool createDefaultSolutionItems)
    {
      var document = ApolloDocumentHelper.CurrentDocument;
      document.ClearSolutionItems(solution, createDefaultSolutionItems);
    }

    public static IEnumerable<BoundaryConditionType> GetCreatableTypes(SrSolutionType solutionType)
    {
      // ToList makes a private copy, so the Add below never changes the cached sequence held by
      // InputManagerHelper. The response type is appended after a modal dynamic load, without a
      // check for whether it is already present: [X, ModalDynamicLoad] becomes [X,
      // ModalDynamicLoad, ModalDynamicResponse].
      List<BoundaryConditionType> types = InputManagerHelper.GetCreatableTypes(solutionType).ToList();
      if (types.Contains(BoundaryConditionType.ModalDynamicLoad))
      {
        types.Add(BoundaryConditionType.ModalDynamicResponse);
      }
      foreach (var type in types)
      {
        yield return type;
      }
    }
  }
}
