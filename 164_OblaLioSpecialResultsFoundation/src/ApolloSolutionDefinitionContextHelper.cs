/*
 * Gives static access to the solutions, solution items, material assignments and locations of the
 * current document, and to edits on them. Most calls read ApolloDocumentHelper.CurrentDocument at
 * call time and delegate to its SolutionDefinitionContext repositories (SolutionRepo,
 * SolutionItemRepo, LocationRepo) or to document methods, so results always follow whichever
 * document is current. The public overloads that take ISpecialResultsSolution or
 * IApolloMaterialAssignment unwrap them to SolutionWrapper and SolutionItemWrapper and forward to
 * the internal overloads. The exception is GetAllSrSolutions, which reads solution objects from a
 * document's root part. Repository events are subscribed through weak event managers by
 * RegisterSolutionItemRepoHandlers.
 */
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using OblaLio.SpecialResultsFoundation.Materials;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.SpecialResultsFoundation
{
  public class ApolloSolutionDefinitionContextHelper
  {
    /// <summary>
    /// Lazy iterator: nothing runs until enumeration, so the active window and its document are
    /// read at that moment, not at the call. It yields nothing when there is no document, no active
    /// window or no root part.
    /// </summary>
    public static IEnumerable<ISpecialResultsSolution> GetAllSrSolutions(IDocument document = null)
    {
      if (document == null)
      {
        var activeWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
        if (activeWindow != null)
        {
          document = activeWindow.Document;
        }
      }

      if (document != null)
      {
        var part = ApolloHelper.GetDocRootPart(document);
        if (part != null)
        {
          foreach (var solution in part.GetChildren<ISpecialResultsSolution>())
          {
            yield return solution;
          }
        }
      }
    }

    /// <summary>
    /// Unlike GetAllSrSolutions, this ignores any window or document argument and reads the
    /// repository of ApolloDocumentHelper.CurrentDocument.
    /// </summary>
    public static IEnumerable<SolutionWrapper> GetAllSolutions()
    {
      return ApolloDocumentHelper.CurrentDocument.SolutionDefinitionContext.SolutionRepo.GetAllSolutions();
    }

    public static IEnumerable<SolutionItemWrapper> GetSolutionItems(ISpecialResultsSolution solution)
    {
      return GetSolutionItems(solution.SolutionWrapper.GetInternalType<SolutionWrapper>());
    }

    public static IEnumerable<SolutionItemWrapper> GetSolutionItems(SolutionWrapper solutionWrapper)
    {
      // A null wrapper gives a null sequence, not an empty one, so callers that enumerate the
      // result must check for null.
      if (solutionWrapper == null) return null;

      var solutionContext = ApolloDocumentHelper.CurrentDocument.SolutionDefinitionContext;
      return solutionContext.SolutionItemRepo.GetSolutionItems(solutionWrapper);
    }

    public static IEnumerable<IApolloMaterialAssignment> GetMaterialAssignments(ISpecialResultsSolution solution)
    {
      // Only items that are MaterialAssignmentWrapper are kept. Select is lazy, so each
      // enumeration builds new ApolloMaterialAssignment objects rather than reusing earlier ones.
      return GetSolutionItems(solution).OfType<MaterialAssignmentWrapper>().Select((m) =>
      {
        return new ApolloMaterialAssignment(m);
      });
    }

    /// <summary>
    /// Maps a material assignment's part locations to body evaluations. Locations of other kinds,
    /// null entries and the AllParts sentinel are skipped, and part ids that TryGetBodyFromId does
    /// not resolve in solution.Parent.Definition are dropped without an error. For example,
    /// locations {AllParts, part 7, unknown part} yield only the body for part 7.
    /// </summary>
    public static IEnumerable<IEvaluation> GetMaterialAssignmentLocations(IApolloMaterialAssignment assignment, ISpecialResultsSolution solution)
    {
      var locations = GetSolutionItemLocations(assignment, solution).OfType<IApolloPartLocation>();
      foreach (var location in locations)
      {
        if (location != null && location.PartId != ApolloPartLocation.AllParts)
        {
          if (SpecialResultsBodyTable.TryGetBodyFromId(solution.Parent.Definition, location.PartId, out var body))
          {
            yield return body;
          }
        }
      }
    }

    public static IEnumerable<IApolloLocation> GetSolutionItemLocations(IApolloMaterialAssignment materialAssignment, ISpecialResultsSolution solution)
    {
      // The cast requires the concrete ApolloMaterialAssignment; any other
      // IApolloMaterialAssignment implementation throws InvalidCastException. Each raw
      // LocationBase is turned into an IApolloLocation through ApolloLocationFactory as the
      // sequence is enumerated.
      return GetSolutionItemLocations(((ApolloMaterialAssignment)materialAssignment).MaterialAssignmentWrapper, solution.SolutionWrapper.GetInternalType<SolutionWrapper>()).Select((l) =>
      {
        return ApolloLocationFactory.Create(l);
      });
    }

    internal static IEnumerable<LocationBase> GetSolutionItemLocations(SolutionItemWrapper solutionItemWrapper, ISpecialResultsSolution solution)
    {
      return GetSolutionItemLocations(solutionItemWrapper, solution.SolutionWrapper.GetInternalType<SolutionWrapper>());
    }

    internal static IEnumerable<LocationBase> GetSolutionItemLocations(SolutionItemWrapper solutionItemWrapper, SolutionWrapper solutionWrapper)
    {
      var locationContext = ApolloDocumentHelper.CurrentDocument.SolutionDefinitionContext;
      return locationContext.LocationRepo.GetLocationsForItem(solutionItemWrapper, solutionWrapper);
    }

    public static void AddToSolution(SolutionItemWrapper solutionItemWrapper, SolutionWrapper solution)
    {
      var context = ApolloDocumentHelper.CurrentDocument.SolutionDefinitionContext;
      context.SolutionItemRepo.AddToSolution(solutionItemWrapper, solution);
    }

    /// <summary>
    /// Hands the item, its locations and the target solution to the document in a single call
    /// instead of separate add and set-location steps.
    /// </summary>
    public static void AddSolutionItemAndLocation(SolutionItemWrapper solutionItemWrapper, IEnumerable<LocationBase> locationWrappers, SolutionWrapper solutionWrapper)
    {
      var document = ApolloDocumentHelper.CurrentDocument;
      document.AddSolutionItemAndLocation(solutionItemWrapper, locationWrappers, solutionWrapper);
    }

    public static void SetLocation(IApolloMaterialAssignment materialAssignment, ISpecialResultsSolution solution, IEnumerable<IApolloLocation> locations)
    {
      // Converts the public location objects back to LocationBase wrappers with
      // ApolloLocationHelper, then forwards to the wrapper-level overload. The same concrete-type
      // cast as in GetSolutionItemLocations applies.
      SetLocation((SolutionItemWrapper)((ApolloMaterialAssignment)materialAssignment).MaterialAssignmentWrapper, solution.SolutionWrapper.GetInternalType<SolutionWrapper>(), ApolloLocationHelper.GetLocationWrappers(locations));
    }

    internal static void SetLocation(IApolloMaterialAssignment materialAssignment, SolutionWrapper solution, IEnumerable<LocationBase> locations)
    {
      ApolloDocumentHelper.CurrentDocument.SetLocation(((ApolloMaterialAssignment)materialAssignment).MaterialAssignmentWrapper, solution, locations);
    }

    internal static void SetLocation(SolutionItemWrapper solutionItemWrapper, ISpecialResultsSolution solution, IEnumerable<LocationBase> locationWrappers)
    {
      SetLocation(solutionItemWrapper, solution.SolutionWrapper.GetInternalType<SolutionWrapper>(), locationWrappers);
    }

    internal static void SetLocation(SolutionItemWrapper solutionItemWrapper, SolutionWrapper solutionWrapper, IEnumerable<LocationBase> locationWrappers)
    {
      ApolloDocumentHelper.CurrentDocument.SetLocation(solutionItemWrapper, solutionWrapper, locationWrappers);
    }

    /// <summary>
    /// Lets callers check first whether the document allows the removal, before they call
    /// RemoveSolutionItemFromSolution.
    /// </summary>
    public static bool CanRemoveSolutionItemFromSolution(SolutionItemWrapper solutionItemWrapper, SolutionWrapper solutionWrapper)
    {
      var document = ApolloDocumentHelper.CurrentDocument;
      return document.CanRemoveSolutionItemFromSolution(solutionItemWrapper, solutionWrapper);
    }

    public static void RemoveSolutionItemFromSolution(IApolloMaterialAssignment materialAssignment, ISpecialResultsSolution solution)
    {
      RemoveSolutionItemFromSolution(((ApolloMaterialAssignment)materialAssignment).MaterialAssignmentWrapper, solution.SolutionWrapper.GetInternalType<SolutionWrapper>());
    }

    internal static void RemoveSolutionItemFromSolution(SolutionItemWrapper solutionItemWrapper, SolutionWrapper solutionWrapper)
    {
      var document = ApolloDocumentHelper.CurrentDocument;
      document.RemoveSolutionItemFromSolution(solutionItemWrapper, solutionWrapper);
    }

    public static void ClearSolutionRepo()
    {
      ApolloDocumentHelper.CurrentDocument.SolutionDefinitionContext.SolutionRepo.Clear();
    }

    /// <summary>
    /// Adds or removes up to four handlers in one call: register true calls AddHandler, false calls
    /// RemoveHandler, and null handlers are skipped. The repositories come from
    /// ApolloInputManager.Instance.CurrentDocument at call time. WeakEventManager keys
    /// subscriptions by source object, so unregistering only detaches handlers if the same
    /// repository instances are still current.
    /// </summary>
    public static void RegisterSolutionItemRepoHandlers(
        System.EventHandler<System.EventArgs> solutionItemAdded,
        System.EventHandler<System.EventArgs> solutionItemRemoving,
        System.EventHandler<System.EventArgs> solutionItemRemoved,
        System.EventHandler<System.EventArgs> locationChanged,
        bool register)
    {
      var inputManager = ApolloAdapter.ApolloInputManager.Instance;
      var document = inputManager.CurrentDocument;
      var solutionItemRepo = document.SolutionDefinitionContext.SolutionItemRepo;
      if (solutionItemAdded != null)
      {
        if (register)
        {
          // WeakEventManager does not keep the handler's target alive, so listeners can be
          // collected without unsubscribing. The nameof string must match the event's declared
          // name on SolutionItemRepository.
          System.Windows.WeakEventManager<SolutionItemRepository, System.EventArgs>.AddHandler(solutionItemRepo, nameof(solutionItemRepo.SolutionItemAddedToSolution), solutionItemAdded);
        }
        else
        {
          System.Windows.WeakEventManager<SolutionItemRepository, System.EventArgs>.RemoveHandler(solutionItemRepo, nameof(solutionItemRepo.SolutionItemAddedToSolution), solutionItemAdded);
        }
      }
      if (solutionItemRemoving != null)
      {
        if (register)
        {
          System.Windows.WeakEventManager<SolutionItemRepository, System.EventArgs>.AddHandler(solutionItemRepo, nameof(solutionItemRepo.SolutionItemRemovingFromSolution), solutionItemRemoving);
        }
        else
        {
          System.Windows.WeakEventManager<SolutionItemRepository, System.EventArgs>.RemoveHandler(solutionItemRepo, nameof(solutionItemRepo.SolutionItemRemovingFromSolution), solutionItemRemoving);
        }
      }
      if (solutionItemRemoved != null)
      {
        if (register)
        {
          System.Windows.WeakEventManager<SolutionItemRepository, System.EventArgs>.AddHandler(solutionItemRepo, nameof(solutionItemRepo.SolutionItemRemovedFromSolution), solutionItemRemoved);
        }
        else
        {
          System.Windows.WeakEventManager<SolutionItemRepository, System.EventArgs>.RemoveHandler(solutionItemRepo, nameof(solutionItemRepo.SolutionItemRemovedFromSolution), solutionItemRemoved);
        }
      }
      if (locationChanged != null)
      {
        // Only the location-changed handler listens to LocationRepo; the other three listen to
        // SolutionItemRepo.
        var locationContext = document.SolutionDefinitionContext.LocationRepo;
        if (register)
        {
          System.Windows.WeakEventManager<LocationRepository, System.EventArgs>.AddHandler(locationContext, nameof(locationContext.LocationChanged), locationChanged);
        }
        else
        {
          System.Windows.WeakEventManager<LocationRepository, System.EventArgs>.RemoveHandler(locationContext, nameof(locationContext.LocationChanged), locationChanged);
        }
      }
    }
  }
}
