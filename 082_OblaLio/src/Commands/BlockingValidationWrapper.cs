using System;
using System.Linq;
using OblaLio;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.Commands
{
    /// <summary>
    /// An wrapper of a IBlocking to be used when running validation tasks. Captures all the necessary properties to determine if the IBlocking is
    /// compatible with a different IBlocking.
    /// </summary>
    [Serializable]
    public class BlockingValidationWrapper : ValidationWrapper
    {
        private string name;
        private int mappedBlocksCount;
        private int sweptBlocksCount;
        private int freeBlocksCount;
        private float minElementQuality;

        private AnalysisMeshBodyValidationWrapper analysisMeshWrapper;

        #region Public Properties

        /// <summary>
        /// The name of the blocking.
        /// </summary>
        [ValidationPropertyAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The number of mapped blocks (Aka hex blocks) within this blocking.
        /// </summary>
        [ValidationPropertyAttribute]
        public int MappedBlocksCount
        {
            get { return mappedBlocksCount; }
            set { mappedBlocksCount = value; }
        }

        /// <summary>
        /// The number of swept blocks within this blocking. This should always be zero for a 2D blocking.
        /// </summary>
        [ValidationPropertyAttribute]
        public int SweptBlocksCount
        {
            get { return sweptBlocksCount; }
            set { sweptBlocksCount = value; }
        }

        /// <summary>
        /// The number of free blocks within this blocking. Free blocks are only valid in a 3D blocking.
        /// </summary>
        [ValidationPropertyAttribute]
        public int FreeBlocksCount
        {
            get { return freeBlocksCount; }
            set { freeBlocksCount = value; }
        }

        /// <summary>
        /// The minimum element quality of the mesh. Note that this does not contain the element quality which is measured using the Geometric Element Quality method.
        /// This value is approximately 1.0 for a cube.
        /// </summary>
        [ValidationPropertyAttribute]
        public float MinElementQuality
        {
            get { return minElementQuality; }
            set { minElementQuality = value; }
        }

        /// <summary>
        /// A field containing mesh information 
        /// </summary>
        [ValidationPropertyAttribute]
        public AnalysisMeshBodyValidationWrapper AnalysisMesh
        {
            get { return analysisMeshWrapper; }
            set {  analysisMeshWrapper = value; }
        }

        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Empty constructor for serialization.
        /// </summary>
        public BlockingValidationWrapper()
        {
        }

        /// <summary>
        /// Creates a wrapper around the IBlocking.
        /// </summary>
        /// <param name="blocking">The IBlocking that will be wrapped</param>
        public BlockingValidationWrapper(IBlocking blocking)
            : base(blocking)
        {
            // The name comes from the caption, so a renamed blocking reports a Primary difference
            // on Name.
            name = CaptionHelper.GetCaption(blocking).Name;
            mappedBlocksCount = 0;
            sweptBlocksCount = 0;
            freeBlocksCount = 0;
            // Each block volume is counted in at most one bucket. Types outside the three handled
            // cases are skipped, so the three counts can add up to less than the number of
            // volumes.
            foreach (IBlockVolume blockVol in blocking.BlockVolumes)
            {
                switch (blockVol.HexaBlockType)
                {
                    case HexaBlockType.Mapped:
                        mappedBlocksCount++;
                        break;

                    case HexaBlockType.Swept:
                        // A swept block in a blocking whose dimension is not 3 is counted as free.
                        // SweptBlocksCount therefore stays zero for 2D blockings.
                        if (blocking.BlockingDimension == 3)
                        {
                            sweptBlocksCount++;
                        }
                        else
                        {
                            freeBlocksCount++;
                        }

                        break;

                    case HexaBlockType.Free:
                        freeBlocksCount++;
                        break;
                        
                    default:
                        break;
                }
            }

            // Stays 0 when there is no hexa blocking or when GetPreMeshInfo returns false, so 0
            // can mean either "not computed" or a real zero.
            minElementQuality = 0;
            IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
            if (hexaBlocking != null)
            {
                // GetMinElementQuality is only read after GetPreMeshInfo succeeds.
                if (hexaBlocking.GetPreMeshInfo())
                {
                    minElementQuality = (float)hexaBlocking.GetMinElementQuality();
                }
            }

            // Only the first mesh aspect child is wrapped. With none, AnalysisMesh stays null, and
            // Compare treats null on one side only as a difference.
            IAnalysisMeshAspect meshAspect = blocking.GetChildren<IAnalysisMeshAspect>().FirstOrDefault();

            if (meshAspect != null)
            {
                analysisMeshWrapper = new AnalysisMeshBodyValidationWrapper(meshAspect);
            }
            else
            {
                analysisMeshWrapper = null;
            }
        }

        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// The singular version of the blocking label.
        /// </summary>
        public override string Label
        {
            get { return Resources.ValidationBlockingLabel; }
        }

        /// <summary>
        /// The plural version of the blocking label.
        /// </summary>
        public override string LabelPlural
        {
            get { return Resources.ValidationBlockingsLabel; }
        }


        /// <summary>
        /// Compares this wrapped IBlocking entity to another. Throws an exception if the other entity is not an IBlocking entity.
        /// Returns a MatchResult containing a list of the names of the properties that are different and differentiates the names that are directly 
        /// different and indirectly different.
        /// </summary>
        /// <param name="otherWrapper">The IBlocking being compared to</param>
        /// <param name="tolerance">Used for determining if the values are different. In this case it is unused.</param>
        /// <returns></returns>
        public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            BlockingValidationWrapper blockingWrapper = otherWrapper as BlockingValidationWrapper;
            // Comparing against any other wrapper type is treated as impossible, not as a
            // mismatch.
            if (blockingWrapper == null)
                throw new NotPossibleException();

            MatchResult matchResult = new MatchResult();

            if (name != blockingWrapper.name)
            {
                matchResult.AddDifference("Name", PropertyDifference.Type.Primary);
            }

            if (mappedBlocksCount != blockingWrapper.mappedBlocksCount)
            {
                matchResult.AddDifference("MappedBlocksCount", PropertyDifference.Type.Primary);
            }

            if (sweptBlocksCount != blockingWrapper.sweptBlocksCount)
            {
                matchResult.AddDifference("SweptBlocksCount", PropertyDifference.Type.Primary);
            }

            if (FreeBlocksCount != blockingWrapper.FreeBlocksCount)
            {
                matchResult.AddDifference("FreeBlocksCount", PropertyDifference.Type.Primary);
            }

            // Only a drop in quality is reported. With this 0.8 and the other 0.7, the gap exceeds
            // 0.05 and this is higher, so it is Primary. With this 0.7 and the other 0.8 nothing
            // is reported.
            if (!Accuracy.WithinTolerance(MinElementQuality, blockingWrapper.MinElementQuality, 0.05) && MinElementQuality > blockingWrapper.MinElementQuality)
            {
                matchResult.AddDifference("MinElementQuality", PropertyDifference.Type.Primary);
            }

            // When both sides have mesh data, the nested wrapper reports its own fields under the
            // "AnalysisMesh." prefix.
            if (analysisMeshWrapper != null && blockingWrapper.analysisMeshWrapper != null)
            {
                // The comparison uses Normal tolerance whatever tolerance was passed in.
                analysisMeshWrapper.CompareNested(matchResult, "AnalysisMesh", blockingWrapper.analysisMeshWrapper, CompareTolerance.Normal);
            }
            else if (analysisMeshWrapper != blockingWrapper.analysisMeshWrapper)
            {
                matchResult.AddDifference("AnalysisMesh", PropertyDifference.Type.Primary);
            }

            return matchResult;
        }
        #endregion Public Methods
    }

}
