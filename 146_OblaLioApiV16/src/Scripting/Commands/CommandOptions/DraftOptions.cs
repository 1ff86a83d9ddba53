namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Modification options for draft.
    /// </summary>
    public class DraftOptions : ModificationOptions
    {
        #region Constructor
        /// <summary>
        /// The constructor of DraftOptions.
        /// </summary>
        public DraftOptions()
        {
            // These three assignments repeat what the ModificationOptions constructor has already
            // set. Modify3D is the only setting added here, and it defaults to true.
            MaintainMirrorRelationships = true;
            MaintainConnectivity = true;
            MaintainOffsetRelationships = true;
            Modify3D = true;
        }
        #endregion               

        /// <summary>
        /// MaintainMirrorRelationships.
        /// </summary>
        public bool MaintainMirrorRelationships { get; set; }

        /// <summary>
        /// MaintainConnectivity.
        /// </summary>
        public bool MaintainConnectivity { get; set; }        

        /// <summary>
        /// MaintainOffsetRelationships.
        /// </summary>
        public bool MaintainOffsetRelationships { get; set; }

        /// <summary>
        /// Modify3D.
        /// </summary>
        public bool Modify3D { get; set; }
    }
}
