namespace SyreNor.Processing.Timestamps
{
    using OblaLio.Api.V23;
    using TransferObjects;
    using OblaLio.Api.V23.Unsupported.Internal;

    /// <summary>
    /// Class used to store data for comparison
    /// </summary>
    internal struct BodyFacetQuality
    {
        /// <summary>
        /// DesignBody
        /// </summary>
        public readonly DesignBody DesignBody;
        
        /// <summary>
        /// Render Quality
        /// </summary>
        public readonly RenderQuality RenderQuality;

        /// <summary>
        /// Initializes a new instance of the BodyFacetQuality struct.
        /// </summary>
        /// <param name="desBody">Design body</param>
        public BodyFacetQuality(DesignBody desBody)
        {
            this.DesignBody = desBody;
            // Reads the quality once, when the snapshot is built; later changes to the body do not
            // change this value.
            this.RenderQuality = MelmedexMethods.GetRenderQuality(desBody);
        }
    }
}
