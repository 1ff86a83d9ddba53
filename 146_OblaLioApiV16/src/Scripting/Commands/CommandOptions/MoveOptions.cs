namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Modification options for modifying.
    /// </summary>
    public class MoveOptions : ModificationOptions  
    {    
        /// <summary>
        /// Copy.
        /// </summary>
        public bool Copy { get; set; }

        /// <summary>
        /// MaintainOrientation.
        /// </summary>
        public bool MaintainOrientation { get; set; }

        /// <summary>
        /// CreatePatterns.
        /// </summary>
        public bool CreatePatterns { get; set; }

        /// <summary>
        /// DetachFirst.
        /// </summary>
        public bool DetachFirst { get; set; }

        /// <summary>
        /// MoveSymmetric.
        /// </summary>
        public bool MoveSymmetric { get; set; }

        /// <summary>
        /// Keep beam fixed.
        /// </summary>
        public bool KeepBeamFixed { get; set; }
    }
}
