/*
 * Declares an aspect that attaches workpiece data to a nominal body: a WorkpieceType, a frame, a
 * cushion, and the contributing bodies and faces. It comes as an evaluation with resolved
 * contributors, a Def with monikers and GetEvaluation for an IEvalContext, and an Occ with
 * Original and Master.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The workpiece body aspect.
    /// <para>
    /// The definition: IWorkpieceBodyAspectDef.
    /// </para>
    /// <para>
    /// The pattern: IWorkpieceBodyAspectOcc, Original, Master.
    /// </para>
    /// <para>
    /// Inheritance: IEvaluation, IDeleteStateProvider
    /// </para>
    /// </summary>
    public interface IWorkpieceBodyAspect : IEvaluation, IHasMoniker<IWorkpieceBodyAspect>
    {
        global::OblaLio.IMoniker<global::OblaLio.IWorkpieceBodyAspect> Moniker { get; }
        global::OblaLio.IMoniker<global::OblaLio.IWorkpieceBodyAspect> GetTargetMoniker(global::OblaLio.IEvalContext sourceContext);
        global::OblaLio.IWorkpieceBodyAspectDef Definition { get; }
        /// <summary>
        /// Parent is settable on both levels, typed as INominalBody here and as INominalBodyDef on
        /// the Def.
        /// </summary>
        global::OblaLio.INominalBody Parent { get; set; }

        /// <summary>
        /// WorkpieceType and Cushion can be set on both levels, while Frame is read-only on both.
        /// </summary>
        WorkpieceType WorkpieceType { get; set; }
        global::OblaLio.Geometry.IFrame Frame { get; }
        global::OblaLio.IWorkpieceCushion Cushion { get; set; }

        global::System.Collections.Generic.ICollection<global::OblaLio.INominalBody> ContributingBodies { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalFace> ContributingFaces { get; }
    }

    public interface IWorkpieceBodyAspectDef : IDefinition
    {
        global::OblaLio.IWorkpieceBodyAspect GetEvaluation(global::OblaLio.IEvalContext context);
        global::OblaLio.INominalBodyDef Parent { get; set; }

        WorkpieceType WorkpieceType { get; set; }
        global::OblaLio.Geometry.IFrame Frame { get; }
        global::OblaLio.IWorkpieceCushion Cushion { get; set; }

        /// <summary>
        /// The Def keeps the contributors as monikers, while the evaluation gives the resolved
        /// bodies and faces.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalBody>> ContributingBodies { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalFace>> ContributingFaces { get; }
    }

    public interface IWorkpieceBodyAspectOcc : IWorkpieceBodyAspect, IOccurrence<IWorkpieceBodyAspect>, IEvaluationOcc
    {
        global::OblaLio.IWorkpieceBodyAspect Original { get; }
        global::OblaLio.IWorkpieceBodyAspect Master { get; }
    }
}
