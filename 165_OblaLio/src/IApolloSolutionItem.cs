/*
 * Declares a disposable wrapper around one item of an IApolloSolution. It names and types the
 * item, reads and writes its scalar or vector value, and attaches it to or detaches it from a
 * solution, with or without its locations. Each Try method returns a bool that callers check
 * before using the out value or assuming the write took effect.
 */
using System;
using System.Collections.Generic;
using ApolloSolutionDefinitionManaged;
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IApolloSolutionItem : IDisposable
    {
        T GetInternalType<T>() where T : class;

        string Name { get; set; }

        BoundaryConditionType ItemType { get; }

        ExtensibleEnum<BoundaryConditionType> Type { get; }

        bool TryGetScalarSolutionItemValue(out double scalarValue);

        bool TrySetScalarSolutionItemValue(double value);

        bool TryGetVectorSolutionItemValue(out Vector vectorValue);

        bool TrySetVectorSolutionItemValue(Vector vectorValue);

        bool IsInitialTemperatureSolutionItem();

        bool IsUserCreated { get; }

        uint GetSolutionItemId(bool isSerializing = false);

        IApolloSolution GetSolution();

        IApolloSolutionItem CopySolutionItem();

        /// <summary>
        /// Locations are read and written against an explicitly passed solution rather than the one
        /// GetSolution returns.
        /// </summary>
        IEnumerable<LocationBase> GetSolutionItemLocations(IApolloSolution solutionWrapper);

        void SetSolutionItemLocations(IEnumerable<LocationBase> locationWrappers, IApolloSolution solutionWrapper);

        void RemoveFromSolution(IApolloSolution solution);

        void AddToSolution(IApolloSolution solution);

        /// <summary>
        /// Overload that adds the item and supplies its locations in a single call.
        /// </summary>
        void AddToSolution(IApolloSolution solution, IEnumerable<LocationBase> locationWrappers);
    }
}
