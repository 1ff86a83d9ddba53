/*
 * Defines the power-selection contracts. IPowerRelation is a selection that carries a
 * RelationCategory, a RelationType, a name and options, and can refresh itself through Update.
 * IPowerSelection is itself a relation that also walks its inner relations and filters them by
 * category or type. RelationCategory is a set of bit flags, and SearchCriteria groups three small
 * option enums.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V16.Scripting.Selection;

namespace OblaLio.Api.V16.Scripting.PowerSelection
{

    public interface IPowerRelation : ISelection
    {
        RelationCategory Category { get; }
        RelationType Type { get; }
        string FullName { get; }
        PowerSelectOptions SelectOptions { get; }
        bool Update();
    }

    /// <summary>
    /// Because it is an IEnumerator, callers step through relations with MoveNext and Current, and
    /// must also dispose it.
    /// </summary>
    public interface IPowerSelection : IPowerRelation, IEnumerator<IPowerRelation>
    {
        ICollection<RelationCategory> AvailableCategories { get; }
        ICollection<RelationType> AvailableTypes { get; }
        void FilterCategory(RelationCategory category);
        void FilterType(RelationType type);
        string AvailableString { get; }
        ICollection<IPowerRelation> InnerSelections { get; }
        IEnumerable<RelationType> TypesPerCategory(RelationCategory category);
        bool UpdateAll();
    }

    #region ENUMS

    /// <summary>
    /// Each category is a single bit, so categories combine with bitwise OR; for example, Edges |
    /// Rounds is 0x2 | 0x8 = 0xA.
    /// </summary>
    [Flags]
    public enum RelationCategory
    {
        CoaxialFaces = 0x1,
        Edges = 0x2,
        Features = 0x4,
        Rounds = 0x8,
        OffsetFaces = 0x10,
        Patterns = 0x20,
        SameSize = 0x40,
        Bodies = 0x80,
        Components = 0x100,
        SameColor = 0x200,
        SameCurveType = 0x400,
        SameHoleDimensions = 0x800,
        SheetMetal = 0x1000,
        MidsurfaceFaceThickness = 0x2000,
        EdgesWithMeshControl = 0x4000,
        FacesWithMeshSizeControl = 0x8000,
        BodiesWithMeshControl = 0x10000,
        Beams = 0x20000,
        FacesWithMeshStyleControl = 0x40000,
        BodiesMeshState = 0x80000,
        FacesWithMeshBoundaryLayersControl = 0x100000,
        FacesWithMatchControl = 0x200000,
        /// <summary>
        /// All is -1, which sets every bit, so a bitwise AND test finds every category in it.
        /// </summary>
        All = -1
    }
    #endregion
    #region SearchCriteria
    public static class SearchCriteria
    {
        public enum RoundType
        {
            All = 0,
            Concave = 1,
            Convex = 2

        }
        public enum SizeComparison
        {
            SmallerOrEqual = 0,
            Equal = 1,
            LargerOrEqual = 2
        }
        public enum SurfaceType
        {
            Plane = 0,
            Cylinder = 1,
            Cone = 2,
            Sphere = 3,
            Torus = 4,
            Modeler = 5,
            All = 6
        }
    }
    #endregion
}
