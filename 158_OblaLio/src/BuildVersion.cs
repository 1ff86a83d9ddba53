using System;
using System.Diagnostics;

namespace OblaLio
{
    [Serializable]
    public class BuildVersion : IComparable<BuildVersion>
    {
        public static BuildVersion Instance
        {
            get { return Singleton<BuildVersion>.Instance; }
        }

        public void Initialize(Version version)
        {
            major = version.Major;
            majorRevision = version.MajorRevision;
            minor = version.Minor;
            minorRevision = version.MinorRevision;
            // Build month, day and number come from the minor revision and the year from the build
            // field, so both must be decoded before the build dates are used.
            DecodeVersionNumber(minorRevision);
            DecodeYearAndServicePack(version.Build);

            // The Melmedex numbers come from the compiled constants, not from the version passed
            // in.
            melmedexMajor = ReleaseNumber;
            melmedexMajorRevision = MinorReleaseNumber;
            melmedexVersionString = string.Format("{0}.{1}", melmedexMajor, melmedexMajorRevision);
        }

        // private constructor
        private BuildVersion()
        {}

        public int CompareTo(BuildVersion other) //Numerical comparison to another build
        {
            // Only year, month and day are compared, so two builds from the same day compare as
            // equal whatever their build numbers. A build month or day of zero makes the DateTime
            // constructor throw.
            DateTime me = new DateTime(BuildYear, BuildMonth, BuildDay);
            DateTime it = new DateTime(other.BuildYear, other.BuildMonth, other.BuildDay);
            return (me.CompareTo(it));
        }

        public int CompareTo(ReleaseVersions ReleaseVersion) //Numerical comparison to a specific release
        {
            DateTime me = new DateTime(BuildYear, BuildMonth, BuildDay);
            // The enum value is used as an index into ReleaseDates, so the two lists must stay in
            // the same order and of the same length.
            DateTime it = ReleaseDates[(int)ReleaseVersion];
            return (me.CompareTo(it));
        }

        public bool MaintenanceDateValidForRelease(DateTime MaintenanceDate, ReleaseVersions ReleaseVersion)
        {
            int idx = (int)ReleaseVersion;
            Trace.WriteLine($"Dates[{idx}] is {ReleaseDates[idx].ToString()}");
            //If this is a development build, then all of the easily seen maintenance tools will be available.
            if (String.IsNullOrEmpty(Environment.GetEnvironmentVariable("OBLALIO_SSDATE")) && ReleaseDates[idx] > DateTime.Now)
            {
                return true;
            }
            // Otherwise a maintenance date earlier than the release date is refused; a date on or
            // after it is allowed.
            if (MaintenanceDate.CompareTo(ReleaseDates[idx]) < 0) //If they're asking for something prior to this release then turn it off.
            {
                return false;
            }
            return true;
        }

        public enum MajorReleaseVersions
        {
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release1 = 0,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release2 = 10,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release3 = 20,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release4Beta = 40,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release4 = 80,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release4SP1 = 81,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release4SP2 = 82,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release5Dev1 = 100,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release5Dev2 = 101,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release5 = 102,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release5SP1 = 103,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release5SP2 = 104,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release6Dev1 = 120,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release6Dev2 = 130,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release6Dev3 = 131,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release6SP0 = 132,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release6 = 133,

            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release7Dev1 = 160,
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release7Dev2 = 161,
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release7Dev3 = 162,
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release7Dev4 = 163,
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release7Dev5 = 164,
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release7Dev6 = 165,
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release7Dev7 = 166,
        	/// <summary>
            /// Maintenance release number
            /// </summary>
            Release7SP0Beta = 167,
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release7 = 168,
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release7SP1 = 169,
            Release8Dev1 = 190,
            Release8Dev2 = 191,
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release8Dev3 = 192,
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release8 = 193,
            /// <summary>
            /// First version of 9.
            /// </summary>
            Release9Dev1 = 220,
            Release9Dev2 = 221,
            Release9Dev3 = 222,
            /// <summary>
            /// Maintenance release number
            /// </summary>
            Release9 = 223,
            Release10 = 250,
            Release10SP1 = 251,
            Release11Dev1 = 280,
            /// <summary>
            /// The 11.0 Release.
            /// </summary>
            Release11 = 281,
            /// <summary>
            /// The start of the OblaLio 12.0 Development Cycle
            /// </summary>
            Release12Dev = 300,
            /// <summary>
            /// The 12.0 Release.
            /// </summary>
            Release12 = 310,
            /// <summary>
            /// SC release dev.
            /// </summary>
            Release13Dev = 400,
            /// <summary>
            /// Update 1 development release.
            /// </summary>
            Release13Dev1 = 401,
            /// <summary>
            /// 13.0 release.
            /// </summary>
            Release13 = 410,
            /// <summary>
            /// 17.1 release.
            /// </summary>
            Release171Dev = 420,
            /// <summary>
            /// 17.2 release.
            /// </summary>
            Release172Dev = 430,
            /// <summary>
            /// 18.0 release.
            /// </summary>
            Release180Dev = 440,
            /// <summary>
            /// 18.1 release.
            /// </summary>
            Release181Dev = 450,
            /// <summary>
            /// 18.2 release.
            /// </summary>
            Release182Dev = 460,
            /// <summary>
            /// 19.0 release.
            /// </summary>
            Release190Dev = 470,
            /// <summary>
            /// 19.1 release.
            /// </summary>
            Release191Dev = 480,
            /// <summary>
            /// 19.2 release.
            /// </summary>
            Release192Dev = 490,
            /// <summary>
            /// 19.3 release.
            /// </summary>
            Release193Dev = 500,
            /// <summary>
            /// 19.4 release.
            /// </summary>
            Release194Dev = 510,
            /// <summary>
            /// 19.5 release.
            /// </summary>
            Release195Dev = 520,
            /// <summary>
            /// 20.1 release.
            /// </summary>
            Release201Dev = 530,
            /// <summary>
            /// 20.2 release.
            /// </summary>
            Release202Dev = 540,
            /// <summary>
            /// 2025 release.
            /// </summary>
            Release2025Dev = 550,
            /// <summary>
            /// 21.1 release.
            /// </summary>
            Release211Dev = 560,
            /// <summary>
            /// 21.2 release.
            /// </summary>
            Release212Dev = 570,
            /// <summary>
            /// 22.1 release.
            /// </summary>
            Release221Dev = 580,
            /// <summary>
            /// 22.2 release.
            /// </summary>
            Release222Dev = 590,
            /// <summary>
            /// 23.1 release.
            /// </summary>
            Release231Dev = 600,
            RV150 = 150,

            /// <summary>
            /// The first release after 18.2: 130 LayerDef reads a version table entry at or above it
            /// as "versions beyond 18.2 have edited this document".
            /// </summary>
            Release16CR1 = Release190Dev,

            /// <summary>
            /// Release names as <see cref="ReleaseVersions"/> spells them (R221 is 22.1): 124
            /// MatingConditionDef marks an upgraded condition as created in R221.
            /// </summary>
            R221 = Release221Dev,

            // Spellings that callers use. A spelling of a release the enum holds is that member; a year
            // (or year and R1/R2) is the release whose date in ReleaseDates falls in it; years before the
            // table's first date (Release13, 2015) count one major release a year back from it.
            R2 = Release2,
            R4 = Release4,
            R10 = Release10,
            R30 = Release3,
            R40 = Release4,
            R50 = Release5,
            R81 = Release8,
            SC6_0 = Release6,
            R150 = RV150,
            R17 = Release171Dev,
            R170 = Release171Dev,
            R19 = Release190Dev,
            V19_0 = Release190Dev,
            NOM19R1 = Release191Dev,
            R20 = Release201Dev,
            V20 = Release201Dev,
            V20R1 = Release201Dev,
            V21 = Release211Dev,
            v212 = Release212Dev,
            R22X_INTERNAL = Release221Dev,
            v222 = Release222Dev,
            v231 = Release231Dev,
            AWP231 = Release231Dev,
            OblaLio2006 = Release4,
            _2009_Sp1 = Release7SP1,
            OblaLio2015 = Release13,
            OblaLio2018 = Release190Dev,
            v2018 = Release190Dev,
            OblaLio_2018_3 = Release192Dev,
            OblaLio2021 = Release211Dev,
            MELMEDEX2023R2 = Release231Dev,
            OblaLio_2023_R2_SP2 = Release231Dev,
            V232 = Release231Dev,

            // The V counter: V40 is 2022 R2 (V40_2022R2), one number a release (ten here) before it;
            // V47 comes after 2022 R2, and the table's only later release is 23.1.
            V24 = Release172Dev,
            V24R1 = Release172Dev,
            V26 = Release181Dev,
            V31 = Release193Dev,
            V33_FCS = Release195Dev,
            V37 = Release211Dev,
            V40_2022R2 = Release222Dev,
            v40 = Release222Dev,
            V47R0 = Release231Dev,

            // Releases the table does not hold take new numbers in release order.
            R15_SP3 = 413,
            R16_1 = 415,
            Release_16R1_0 = R16_1,
            R16_5 = 416,
            R17_SP3 = 423,
            R25_1_00 = 610,
        }

        /// <summary>
        /// Each member's position is its index into ReleaseDates; add new members and dates in
        /// matching order.
        /// </summary>
        public enum ReleaseVersions
        {
            R13SP0,
            R131,
            R132,
            R18,
            R181,
            R182,
            R190,
            R191,
            R192,
            R193,
            R194,
            R195,
            R201,
            R202,
            R2025,
            R211,
            R212,
            R221,
            R222,
            R231,
        }

        private static DateTime[] ReleaseDates = new DateTime[]
        {
            new DateTime(2015, 11, 17),
            new DateTime(2016, 05, 01),
            new DateTime(2016, 09, 01),
            new DateTime(2017, 01, 05),
            new DateTime(2017, 04, 26),
            new DateTime(2017, 08, 01),
            new DateTime(2018, 01, 15),
            new DateTime(2018, 04, 30),
            new DateTime(2018, 08, 27),
            new DateTime(2019, 01, 15),
            new DateTime(2019, 04, 30),
            new DateTime(2019, 08, 26),
            new DateTime(2020, 01, 15),
            new DateTime(2020, 06, 15),
            new DateTime(2020, 09, 15),
            new DateTime(2021, 01, 15),
            new DateTime(2021, 06, 15),
            new DateTime(2022, 01, 15),
            new DateTime(2022, 06, 15),
            new DateTime(2023, 01, 15),
        };

        int major;
        short majorRevision;
        int minor;
        short minorRevision;

        int buildYear;
        short buildMonth;
        short buildDay;
        short buildNumber;
        byte servicePack;
        byte patch;
        string buildString;

        int melmedexMajor;
        short melmedexMajorRevision;
        string melmedexVersionString;

        public const MajorReleaseVersions CurrentMajorReleaseVersion = MajorReleaseVersions.Release231Dev;
        public const MajorReleaseVersions CurrentMajor = CurrentMajorReleaseVersion;
        /// <summary>
        /// The version new dimensions are built with: the current release's behavior.
        /// </summary>
        public const MajorReleaseVersions DefaultDimensionVersion = CurrentMajorReleaseVersion;

        public const int ReleaseNumber = 23;
        public const int MinorReleaseNumber = 1;

        private void DecodeVersionNumber(short minorRevision)
        {
            // Bits 0-6 are the build number (0-127), bits 7-10 the month and bits 11-15 the day.
            // For example 0x4A85 gives build 5, month 5, day 9.
            buildNumber = (short)(minorRevision & 0x7f);
            buildMonth = (short)((minorRevision >> 7) & 0xf);
            buildDay = (short)((minorRevision >> 11) & 0x1f);

            // Month and day are padded to two digits but the build number is not, so month 5, day
            // 9, build 5 gives "05095".
            buildString = string.Format("{0:#00}{1:#00}{2}", buildMonth, buildDay, buildNumber);
        }

        private void DecodeYearAndServicePack(int build)
        {
            // Bits 11-15 are the year offset from 2000, bits 6-10 the service pack and bits 0-5
            // the patch. For example 0x9843 gives year 2019, service pack 1, patch 3.
            buildYear = ((build >> 11) & 31) + 2000;
            servicePack = (byte)((build >> 6) & 31);
            patch = (byte)((build >> 0) & 63);
        }

        public int Major { get { return (major); } }
        public short MajorRevision { get { return (majorRevision); } }
        public int Minor { get { return (minor); } }
        public short MinorRevision { get { return (minorRevision); } }

        public int BuildYear { get { return (buildYear); } }
        public short BuildMonth { get { return (buildMonth); } }
        public short BuildDay { get { return (buildDay); } }
        public short BuildNumber { get { return (buildNumber); } }
        public string BuildString { get { return (buildString); } }

        public int MelmedexMajor { get { return (melmedexMajor); } }
        public int MelmedexMajorRevision { get { return (melmedexMajorRevision); } }
        /// <summary>
        /// The two numbers are joined with no separator, so 23 and 1 give "231".
        /// </summary>
        public string MelmedexShortVersionString { get { return (melmedexMajor.ToString() + melmedexMajorRevision.ToString()); } }
        public string MelmedexVersionString { get { return (melmedexVersionString); } }

        public string AWPRoot
        {
            get
            {
                // The name carries the release numbers, such as AWP_ROOT231. The process value
                // wins, and the machine-level value is read only if that is null or empty, so the
                // result can still be null.
                string awpVariable = "AWP_ROOT" + melmedexMajor + melmedexMajorRevision;
                string envVar = System.Environment.GetEnvironmentVariable(awpVariable);
                if (!string.IsNullOrEmpty(envVar))
                {
                    return envVar;
                }
                else
                {
                    envVar = System.Environment.GetEnvironmentVariable(awpVariable, System.EnvironmentVariableTarget.Machine);
                }
                return envVar;
            }
        }

        public string NQAVar
        {
            get
            {
                // Looked up like AWPRoot, first in the process and then at machine level, under a
                // name ending in the release numbers.
                var envVar = Environment.GetEnvironmentVariable("ENABLE_MELMEDEX_QA_SERVICES" + melmedexMajor + melmedexMajorRevision);
                if (!string.IsNullOrEmpty(envVar))
                    return envVar;

                else
                    envVar = Environment.GetEnvironmentVariable("ENABLE_MELMEDEX_QA_SERVICES" + melmedexMajor + melmedexMajorRevision, EnvironmentVariableTarget.Machine);

                return envVar;
            }
        }

        public bool NQAEnabled
        {
            get
            {
                // Only the exact value "1" turns the services on.
                return (NQAVar == "1");
            }
        }

        public int MajorReleaseVersionNumber //This synchs the version numbers for OblaLio and Spacing.  For historic information, you do not need to track the development releases
        {
            get
            {
                return 600; //Probably better as an enumeration, but we're running out of time.
            }
        }

        public short ServicePack { get { return (servicePack); } }
        public short Patch { get { return (patch); } }
    }
}
