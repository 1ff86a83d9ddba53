/*
 * Holds process-wide blocking mesh settings as static fields behind static properties: auto
 * update, licensing, block mesh presence, quality display and ranges, the server kind, and a
 * preview bounding box. Each getter and setter only reads or writes its backing field with no
 * checks, so every caller shares one copy and the last write wins. BlockingServerType lists the
 * server kinds, with two aliases and a run of single-bit values.
 */
using OblaLio.Geometry;

namespace OblaLio.BlockModeler
{
    /// <summary>
    /// The first three members take 0, 1 and 2, OUTPROC_SERVER is 4 and REMOTE_SERVER is 0x10. The
    /// later kinds are each one higher bit from 0x20 up to 0x10000, so the values are distinct
    /// apart from the Local and Remote aliases.
    /// </summary>
    public enum BlockingServerType
    {
        OUTOFPROC_SERVER,
        INPROC_SERVER,
        SILENTINPROC_SERVER,
        OUTPROC_SERVER = 4,
        REMOTE_SERVER = 0x10,
        // The block modeler's spellings (091 HexaBlocking): the local server is the in-process one (the default
        // BlkServerType, for which HexaBlocking creates its engine), the remote one the remote server (InitBlkServer's
        // context 16). The kinds of their own take the next bits; OnCadDoc stands for "the configured default".
        Local = INPROC_SERVER,
        Remote = REMOTE_SERVER,
        OnCadDoc = 0x20,
        ToDisplay = 0x40,
        eIcem = 0x80,
        WB_IcemServer = 0x100,
        Platform = 0x200,
        Spacelaim = 0x400,
        RemoteDiscovery = 0x800,
        Lite = 0x1000,
        InteractiveScm = 0x2000,
        External = 0x4000,
        BlockingGUI = 0x8000,
        BladeGen = 0x10000
    }

    /// <summary>
    /// All members are static, so the settings live on the type and any change is seen by all code
    /// in the process.
    /// </summary>
    public class BlockingMeshSettings
    {
        /// <summary>
        /// Defaults to true. BlockingVisibility.GetCurrentProjectedEdgeShapeFlag reads AutoUpdate
        /// and returns ShowOnlyOnMeshUpdate when it is false.
        /// </summary>
        static bool autoUpdate = true;
        public static bool AutoUpdate
        {
            get
            {
                return autoUpdate;
            }
            set
            {
                autoUpdate = value;
            }
        }

        /// <summary>
        /// Defaults to false and changes only through the setter.
        /// </summary>
        static bool isMeshingLicensingEnabled = false;
        public static bool IsMeshingLicensingEnabled
        {
            get
            {
                return isMeshingLicensingEnabled;
            }
            set
            {
                isMeshingLicensingEnabled = value;
            }
        }


        /// <summary>
        /// Defaults to false and changes only through the setter.
        /// </summary>
        static bool hasBlockMesh = false;
        public static bool HasBlockMesh
        {
            get
            {
                return hasBlockMesh;
            }
            set
            {
                hasBlockMesh = value;
            }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        static bool showQuality = false;
        public static bool ShowQuality
        {
            get
            {
                return showQuality;
            }
            set
            {
                showQuality = value;
            }
        }

        /// <summary>
        /// An int criterion that defaults to 0; the setter accepts any value with no range check.
        /// </summary>
        static int qualityCriterion = 0;
        public static int QualityCriterion
        {
            get
            {
                return qualityCriterion;
            }
            set
            {
                qualityCriterion = value;
            }
        }

        /// <summary>
        /// With MinQuality at 1.0 and MaxQuality at -1.0, no value v satisfies 1.0 &lt;= v &lt;=
        /// -1.0, so until both are set the pair describes no range. The setters do not enforce min
        /// &lt;= max.
        /// </summary>
        static float minQuality = 1.0f, maxQuality = -1.0f;		//default is min > max
        public static float MinQuality
        {
            get
            {
                return minQuality;
            }
            set
            {
                minQuality = value;
            }
        }
        public static float MaxQuality
        {
            get
            {
                return maxQuality;
            }
            set
            {
                maxQuality = value;
            }
        }

        /// <summary>
        /// A separate pair with the same inverted 1.0 and -1.0 default, kept for the IcemHexa
        /// quality and independent of the general pair.
        /// </summary>
        static float minIcemHexaQuality = 1.0f, maxIcemHexaQuality = -1.0f;		//default is min > max
        public static float MinIcemHexaQuality
        {
            get
            {
                return minIcemHexaQuality;
            }
            set
            {
                minIcemHexaQuality = value;
            }
        }
        public static float MaxIcemHexaQuality
        {
            get
            {
                return maxIcemHexaQuality;
            }
            set
            {
                maxIcemHexaQuality = value;
            }
        }


        /// <summary>
        /// A third independent pair with the same inverted default, kept for the slider; writing
        /// one pair leaves the other two unchanged.
        /// </summary>
        static float sliderMinQuality = 1.0f, sliderMaxQuality = -1.0f;		//default is min > max
        public static float SliderMinQuality
        {
            get
            {
                return sliderMinQuality;
            }
            set
            {
                sliderMinQuality = value;
            }
        }
        public static float SliderMaxQuality
        {
            get
            {
                return sliderMaxQuality;
            }
            set
            {
                sliderMaxQuality = value;
            }
        }

        /// <summary>
        /// Defaults to 0.0 and is stored exactly as set.
        /// </summary>
        static float targetQuality = 0.0f;		//default is 0.0
        public static float TargetQuality
        {
            get
            {
                return targetQuality;
            }
            set
            {
                targetQuality = value;
            }
        }


        /// <summary>
        /// Defaults to false.
        /// </summary>
        static bool showElementsInRange = false;
        public static bool ShowElementsInRange
        {
            get
            {
                return showElementsInRange;
            }
            set
            {
                showElementsInRange = value;
            }
        }

        /// <summary>
        /// Defaults to INPROC_SERVER, the same value the enum's Local alias names.
        /// </summary>
        static BlockingServerType blkServerType = BlockingServerType.INPROC_SERVER;
        public static BlockingServerType BlkServerType
        {
            get
            {
                return blkServerType;
            }
            set
            {
                blkServerType = value;
            }
        }
        // Used for mesh preview model
        static Box boundingBox = Box.Empty;
		/// <summary>
		/// GetBoundingBox is a read-write property: the setter replaces the stored box, which
		/// starts as Box.Empty.
		/// </summary>
		public static Box GetBoundingBox
        {
            get
            {
                return boundingBox;
            }
            set
            {
                boundingBox = value;
            }
        }

    }
}
