using System.Collections.Generic;
using OblaLio.Nominal;
using OblaLio.BlockModeler;

namespace OblaLio.Inference
{
    /// <summary>
    /// Represents a relation between block volumes.
    /// </summary>
    public class BlockVolumeRelation : BlockVolumeInferredRelation
    {
        #region Private Fields (2) 

        /// <summary>
        /// Drives both names below; any block type other than Mapped, Swept or Free gives the
        /// generic label.
        /// </summary>
        private readonly HexaBlockType blockVolumeType;
        /// <summary>
        /// Kept here and also passed to the base class, so this getter returns the same object the
        /// base was given.
        /// </summary>
        private readonly SearchInfo searchInfo;

        #endregion Private Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockVolumeRelation"/> class.
        /// </summary>
        /// <param name="seedBlockVolume">The seed block volume.</param>
        /// <param name="nomBlockVolume">The block volumes.</param>
        /// <param name="blockVolumeType">Type of block.</param>
        /// <param name="searchInfo">The search info.</param>
        public BlockVolumeRelation(IBlockVolume seedBlockVolume, ICollection<IBlockVolume> nomBlockVolume, HexaBlockType blockVolumeType, SearchInfo searchInfo)
            : base(RelationType.BlockVolumeType, seedBlockVolume, nomBlockVolume, searchInfo, 99)
        {
            this.blockVolumeType = blockVolumeType;
            this.searchInfo = searchInfo;
        }

        #endregion Constructors 

        #region Public Properties (3) 

        public HexaBlockType BlockVolumeType
        {
            get { return this.blockVolumeType;}
        }
                           /// <summary>
        /// Seed body.
        /// </summary>
        public INominalBody SeedBody
        {
            get
            {
                // Gives null if the seed is not an INominalBody, for example a block volume that
                // is not also a body.
                return Seed as INominalBody;
            }
        }
        public SearchInfo SearchInfo
        {
            get { return this.searchInfo; }
        }

   
        #endregion Public Properties 
        
        #region Public Methods
        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get
            {
                switch (this.blockVolumeType)
                {
                    case HexaBlockType.Mapped:
                        // These literals are not localised, unlike the names of the other
                        // relations.
                        return "Mapped Blocks";
                    case HexaBlockType.Swept:
                        return "Swept Blocks";
                    case HexaBlockType.Free:
                        return "Free Blocks";
                    default:
                        return "Blocks";
                }
            }
        }
        /// <summary>
        /// Returns a name to represent a single item in a power selection.
        /// </summary>
        public override string SingleItemName
        {
            get
            {
                switch (this.blockVolumeType)
                {
                    case HexaBlockType.Mapped:
                        return "Mapped Block";
                    case HexaBlockType.Swept:
                        return "Swept Block";
                    case HexaBlockType.Free:
                        return "Free Block";
                    default: return "Block";
                }
            }
        }

        #endregion Public Methods 
    }
}
