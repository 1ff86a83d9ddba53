using ApolloSolutionDefinitionManaged;
using Apollo.Engine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApolloAdapter
{
    /// <summary>
    /// A model document holding solutions, their items and locations, calculators and the active
    /// session. It must be disposed by its owner.
    /// </summary>
    public interface IApolloDocument : IDisposable
    {
        /// <summary>
        /// To add a default Solution when Sessions are being used, use   <see cref="InitializeSession(SolutionWrapper)"/>.
        /// </summary>
        event EventHandler SessionChanged;
        /// <summary>
        /// To add a default Solution when Sessions are being used, use   <see cref="InitializeSession(SolutionWrapper)"/>.
        /// </summary>
        event EventHandler SessionChanging;

        /// <summary>
        /// Only one solution is active at a time. ActiveSession, Solver and CalculatorManager go
        /// with the current session.
        /// </summary>
        SolutionWrapper ActiveSolution { get; }
        CalcBehavior CalculatorBehavior { get; set; }
        IApolloCalcManager CalculatorManager { get; }
        SolutionDefinitionRepositoryContext SolutionDefinitionContext { get; }
        IApolloSolver Solver { get; }
        Apollo.Engine.Sessions.ISession ActiveSession { get; }

        /// <summary>
        /// Adds the SolutionItem to the SolutionItem collection of the Solution container.
        /// <para> Locatable SolutionItems will use the current Locations. </para>
        /// <para> Use <see cref="AddSolutionItemAndLocation(SolutionItemWrapper, IEnumerable{LocationBase}, SolutionWrapper)"/> if an Item requires a specific location that is not in the current set. </para>
        /// </summary>
        ///<param name="item">The SolutionItem to add.</param>
        ///<param name="solution">The Solution to add the item to.</param>
        void AddSolutionItemToSolution(SolutionItemWrapper item, SolutionWrapper solution);
        /// <summary>
        /// Adds the SolutionItem and Location for that item to the Solution container.
        /// <para> Use <see cref="AddSolutionItemToSolution(SolutionItemWrapper, SolutionWrapper)"/> to use all default Locations </para>
        /// </summary>
        ///<param name="item">The SolutionItem to add.</param>
        ///<param name="location">The Locations for the item, which if <see cref="Apollo.Engine.Locatable"/> must not be empty.</param>
        ///<param name="solution">The Solution to set the Location for.</param>
        void AddSolutionItemAndLocation(SolutionItemWrapper item, IEnumerable<LocationBase> location, SolutionWrapper solution);

        /// <summary>
        /// Returns whether or not the SolutionItemWrapper can be removed from the Solution.
        /// If it is the last Geometry or Discretization for the active session, false will be returned.
        /// </summary>
        /// <param name="solutionItem">The SolutionItemWrapper in question.</param>
        /// <param name="solution">The Solution object containing the SolutionItemWrapper.</param>
        /// <returns>Whether or not the SolutionItemWrapper can be removed.</returns>
        bool CanRemoveSolutionItemFromSolution(SolutionItemWrapper solutionItem, SolutionWrapper solution);
        /// <summary>
        /// Clears the current solution items for the requested solution without initializing default items
        /// </summary>
        ///<param name="solution">The Solution to clear.</param>
        void ClearSolutionItems(SolutionWrapper solution);

        /// <summary>
        /// Passing true refills the solution with default items after clearing. The one-argument
        /// overload leaves it empty.
        /// </summary>
        void ClearSolutionItems(SolutionWrapper solution, bool createDefaultSolutionItems);
        /// <summary>
        /// Deeply copies a Solution.
        /// </summary>
        /// <returns>The resulting deep copy of the provided Solution.</returns>
        SolutionWrapper CloneSolution(SolutionWrapper solution);
        /// <summary>
        /// Creates a Solution wrapper containing an appropriate SolutionItem at each SolutionItemType.
        /// </summary>
        /// <returns>The resulting empty solution.</returns>
        SolutionWrapper CreateSolution(SolutionType type, SolutionBehavior behavior);
        /// <summary>
        /// Unregisters the shared ptr
        /// </summary>
        void DeleteSolution(SolutionWrapper solution);

        /// <summary>
        /// Gets the corresponding Material for a given PhysicsType.
        /// </summary>
        /// <param name="solution">The Solution containing the Physics Type.</param>
        /// <returns>The resulting Material.</returns>
        MaterialRepository GetMaterialRepositoryForSolution(SolutionWrapper solution);
        /// <summary>
        /// Creates a session for the given solution and returns its solver. This is the route for
        /// adding a default solution when sessions are in use, as the event comments note.
        /// DestroySession ends it, and both raise the session events.
        /// </summary>
        IApolloSolver InitializeSession(SolutionWrapper solution);
        void DestroySession();

        /// <summary>
        /// Removes the SolutionItem and corresponding Location from the Solution's SolutionItem collection.
        /// </summary>
        ///<param name="solutionItem">The SolutionItem to remove.</param>
        ///<param name="solution">The Solution to remove the item from.</param>
        void RemoveSolutionItemFromSolution(SolutionItemWrapper solutionItem, SolutionWrapper solution);
        /// <summary>
        /// Sets the location field of the SolutionItem to the location.
        /// <para> The item and location must be a valid pair. </para>
        /// </summary>
        ///<param name="locatableItem">The SolutionItem to set the Location of.</param>
        ///<param name="location">The Locations for the item, which if <see cref="Apollo.Engine.Locatable"/> must not be empty.</param>
        ///<param name="solution">The Solution to set the Location for.</param>
        void SetLocation(SolutionItemWrapper locatableItem, SolutionWrapper solution, LocationBase location);
        /// <summary>
        /// Sets the location of the Locatable SolutionItem. Overwrites the current location fields of the item,
        /// using the ones given in the location item.  The SolutionItem must derive <see cref="Apollo.Engine.Locatable"/>.
        /// <para> The item and location must be a valid pair. </para>
        /// </summary>
        ///<param name="locatableItem">The SolutionItem to set the Locations of.</param>
        ///<param name="locations">The Locations for the item, which if <see cref="Apollo.Engine.Locatable"/> must not be empty.</param>
        ///<param name="solution">The Solution to set the Location for.</param>
        void SetLocation(SolutionItemWrapper locatableItem, SolutionWrapper solution, IEnumerable<LocationBase> locations);
        /// <summary>
        /// Each tuple pairs a default item with its default locations. Locatable items need a
        /// non-empty location set, as the methods above require.
        /// </summary>
        IEnumerable<Tuple<SolutionItemWrapper, IEnumerable<LocationBase>>> GetDefaultSolutionItems(SolutionType solutionType, SolutionBehavior solutionBehavior);
    }
}
