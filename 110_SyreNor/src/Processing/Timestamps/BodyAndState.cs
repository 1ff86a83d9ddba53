namespace SyreNor.Processing.Timestamps
{
    using OblaLio.Api.V23;
    using TransferObjects;

    /// <summary>
    /// Class used to store data for comparison
    /// </summary>
    internal struct BodyAndState
    {
        /// <summary>
        /// DesignBody
        /// </summary>
        public readonly DesignBody DesignBody;

        /// <summary>
        /// Update state
        /// </summary>
        public readonly UpdateState UpdateState;

        /// <summary>
        /// Initializes a new instance of the BodyAndState struct.
        /// </summary>
        /// <param name="desBody">Design body</param>
        public BodyAndState(DesignBody desBody)
        {
            // Captures the update state at construction, so later edits to the body do not change
            // this snapshot.
            this.DesignBody = desBody;
            this.UpdateState = desBody.UpdateState;
        }
    }
}
