using System;
using Apollo;
using ApolloAdapter;
using Scdoc = OblaLio.Document;
using OblaLio.Geometry;
using UnitsNet;

namespace OblaLio
{
    public interface ISupportCondition : INominalBoundaryCondition, ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalBoundaryCondition>, IHasMeshReplaceableReference, IHasName, ISpecialResultsEvaluation
    {
        /// <summary>
        /// Read-only Origin, while Frame can be set.
        /// </summary>
        SupportType SupportType { get; set; }
        Point3D Origin { get; }
        IFrame Frame { get; set; }
    }

    public interface ISupportConditionDef : INominalBoundaryConditionDef, IDefinition, System.ICloneable, ISpecialResultsDef, IHasName, IApolloUndoRedo
    {
        SupportType SupportType { get; set; }
        Point3D Origin { get; }
        IFrame Frame { get; set; }
    }

    public enum SupportType
    {
        /// <summary>
        /// Unknown is 0, so an unset SupportType field reads as Unknown.
        /// </summary>
        Unknown = 0,
        Hinged = 1,
        Cylindrical = 2,
        Planar = 3,
        Ball = 4,
        /// <summary>
        /// A pin support is the hinged one.
        /// </summary>
        Pin = Hinged,
        /// <summary>
        /// The results module's spellings of no support type.
        /// </summary>
        None = Unknown,
        NONE = Unknown,
        // The results mini toolbar's spelling of the support type not yet chosen.
        Unspecified = Unknown
    }

    /// <summary>
    /// Solver-side support values; Translation and Rotation carry UnitsNet units, while Quat and
    /// Origin are raw doubles.
    /// </summary>
    public interface ISupportSolutionItem : IApolloSolutionItem, IDisposable
    {
        Length[] Translation { get; set; }  // Translation
        Angle[] Rotation { get; set; }      // Rotation
        double[] Quat { get; set; }
        double[] Origin { get; set; }
    }
}
