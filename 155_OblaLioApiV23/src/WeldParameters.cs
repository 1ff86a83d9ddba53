using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Additional parameters for a weld.
    /// </summary>
    public abstract class WeldParameters : Base
    {
        /// <summary>
        /// Abstract base; subclasses supply every value that ToString reads.
        /// </summary>
        internal WeldParameters(object subject) : base(subject) { }


        #region Members
        /// <summary>
        /// Display name of the weld (read-only).
        /// </summary>
        /// <remarks>
        /// This is the name that appears in the structure tree, and varies based on
        /// the shape of the weld and whether is intermittent.
        /// </remarks>
        public abstract string DisplayName { get; }

        /// <summary>
        /// Sequence Id of the weld (read-only).
        /// </summary>
        public abstract int SequenceId { get; }

        /// <summary>
        /// Size1 (read-only).
        /// </summary>
        /// <remarks>
        /// This is the leg length or throat depending on the shape.
        /// </remarks>
        public abstract double Size1 { get; }

        /// <summary>
        /// Size2 (read-only).
        /// </summary>
        /// <remarks>
        /// This is the leg length or throat depending on the shape.
        /// </remarks>
        public abstract double Size2 { get; }

        /// <summary>
        /// Length (read-only).
        /// </summary>
        public abstract double Length { get; }

        /// <summary>
        /// Volume (read-only).
        /// </summary>
        /// <remarks>
        /// Computed based on the leg length and material specified in the solver.
        /// </remarks>
        public abstract double Volume { get; }

        /// <summary>
        /// Mass (read-only).
        /// </summary>
        /// <remarks>
        /// Computed based on the leg length and material specified in the solver.
        /// </remarks>
        public abstract double Mass { get; }

        /// <summary>
        /// Time (read-only).
        /// </summary>
        /// <remarks>
        /// Computed based on the weld specifications and material used.
        /// </remarks>
        public abstract double Time { get; }

        /// <summary>
        /// Rod length (read-only).
        /// </summary>
        public abstract double RodLength { get; }

        /// <summary>
        /// Indicates if the weld is intermittent (read-only).
        /// </summary>
        public abstract bool IsIntermittent { get; }

        /// <summary>
        /// Additional intermittent parameters (read-only).
        /// </summary>
        public abstract WeldIntermittentParameters IntermittentParameters{ get; }        
        #endregion


        /// <summary>
        /// Returns a string representation of the weld parameters.
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Every abstract getter is called once here, so ToString costs as much as reading all
            // of them.
            string temp =
                "DisplayName " + DisplayName + ", " +
                string.Format("SequenceId {0}, ", SequenceId) +
                string.Format("Size1 {0}, Size2 {1}, Length {2}, ", Size1, Size2, Length) +
                string.Format("Volume {0}, Mass {1}, Time {2}, ", Volume, Mass, Time) +
                string.Format("IsIntermittent {0}", IsIntermittent);
            // Intermittent data is added only for intermittent welds, giving a trailing ", IntData
            // = [ ... ]".
            if (IsIntermittent)
                temp += string.Format(", IntData = [ {0} ]", IntermittentParameters);

            return temp;
        }


    }
}
