using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Sketch
{
    /// <summary>
    ///     Represents a Sweep feature for which the profile is represented by a sketch
    /// </summary>
    /// <remarks>
    ///     Instances of this type are obtained by calling <see cref="INominalBodyOcc.GetSketches" /> with an arugment of
    ///     DesignBodySketchType.Sweep
    /// </remarks>
    internal class SweepCurveSketchOcc : SketchCurveContainerOccBase, ISweepCurveSketchOcc
    {
        /// <summary>Constructor</summary>
        public SweepCurveSketchOcc(ITransformInstance instance, ISweepCurveSketch original)
            : base(instance, original)
        {
        }

        /// <summary>Creates an occurrence in the specified context using a <see cref="SweepCurveSketch">Evaluation</see>.</summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast throws for instances that are not ITransformInstance.
            return new SweepCurveSketchOcc((ITransformInstance)instance, this);
        }

        /// <summary>Gets the moniker for the sketch</summary>
        public IMoniker<ISweepCurveSketch> Moniker
        {
            get { return GetMoniker<ISweepCurveSketch>(Context); }
        }

        /// <summary>Gets the target moniker of the sketch relative to the context</summary>
        /// <param name="sourceContext">Context in which the target moniker of the sketch should be resolved</param>
        /// <returns>The target moniker</returns>
        public IMoniker<ISweepCurveSketch> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISweepCurveSketch>(sourceContext);
        }

        /// <summary>
        /// These explicit interface members return the same objects as the typed properties below,
        /// so both views agree.
        /// </summary>
        ISweepCurveSketch IOccurrence<ISweepCurveSketch>.Original
        {
            get { return Original; }
        }


        /// <summary>Gets the master evaluation associated with the sketch</summary>
        public new ISweepCurveSketch Master
        {
            get { return (ISweepCurveSketch)base.Master; }
        }

        /// <summary>Gets the original evaluation associated with the sketch</summary>
        public new ISweepCurveSketch Original
        {
            get { return (ISweepCurveSketch)base.Original; }
        }

        ISweepCurveSketch IOccurrence<ISweepCurveSketch>.Master
        {
            get { return Master; }
        }

        /// <summary>Gets or Sets the NominalBody that contains this sketch</summary>
        public new INominalBody Parent
        {
            get { return (INominalBody)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>Gets a collection of ISweepSketchCurves that define the profile for the Sweep feature.</summary>
        /// <named>ProfileCurves</named>
        public ICollection<ISweepSketchCurve> ProfileCurves
        {
            // The original's curves are mapped into this occurrence, so they follow the instance
            // transform.
            get { return GetOccurrences(Original.ProfileCurves); }
        }

        /// <summary>Gets a collection of ISweepSketchCurves that define the sweep path for the Sweep feature.</summary>
        /// <named>PathCurves</named>
        public ICollection<ISweepSketchCurve> PathCurves
        {
            get { return GetOccurrences(Original.PathCurves); }
        }

        /// <summary>
        /// Gets the sketch curve indicated by the input pair.
        /// </summary>
        /// <param name="index">
        /// Pair containing information  information about where this curve is in the sweep profile
        /// Boolean (left) = indicates whether this is from the profile curve 
        /// Integer (right) = index of the curve in the profile curves
        /// </param>
        /// <returns>The sketch curve specified by the index</returns>
        public ISweepSketchCurve GetSweepCurve(Pair<bool, int> index)
        {
            // Resolves the curve on the original and then maps it into this instance. The cast
            // assumes the occurrence of a sweep curve is itself an ISweepSketchCurve.
            return (ISweepSketchCurve)GetOccurrence(Original.GetSweepCurve(index));
        }

        /// <summary>
        /// Gets the trimmed curve indicated by the input pair.
        /// </summary>
        /// <param name="index">
        /// Pair containing information  information about where this curve is in the sweep profile
        /// Boolean (left) = indicates whether this is from the profile curve 
        /// Integer (right) = index of the curve in the profile curves
        /// </param>
        /// <returns>The trimmed curve specified by the index</returns>
        public ITrimmedCurve GetSweepTrimmedCurve(Pair<bool, int> index)
        {
            // Starts from the master rather than the original and applies the full master-to-here
            // transform in one step. A new trimmed curve is created on each call.
            return TrimmedCurve.Create(Master.GetSweepTrimmedCurve(index), TransformFromMaster);
        }
    }
}
