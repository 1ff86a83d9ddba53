using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// This GUID is the class identity used when the component is created, so changing it detaches
    /// this wrapper from its native component. The same applies to every GuidAttribute in this
    /// file.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("1F3F0270-611E-49EE-9741-3AA7F7E373FC")]
    public class MeshMessageTranslationService : _MeshMessageTranslationServiceClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static MeshMessageTranslationService()
        {
            // ExtensibleClassFactory accepts registration only from the static constructor of the
            // class it applies to. Moving this call into another method makes the registration
            // fail.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The aggr argument is ignored and IntPtr.Zero is passed as the outer object, so
            // instances are always created without aggregation. Creation goes through the suite's
            // component loader instead of the standard COM activation path.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsMeshingDriver.MeshMessageTranslationService), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("CF1077D2-6140-462A-8FE0-51C2B1995217")]
    public class SolverMeshingIO : _SolverMeshingIOClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static SolverMeshingIO()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsMeshingDriver.SolverMeshingIO), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEConsumer
{
    [global::System.Runtime.InteropServices.GuidAttribute("3EC8DB33-9033-4EFA-ACAE-A8CA592DA5DF")]
    public class FEConsumerController : _FEConsumerControllerClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static FEConsumerController()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEConsumer.FEConsumerController), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("00386CBB-1254-48B2-83C5-93AE0D948B88")]
    public class FEConsumerSettings : _FEConsumerSettingsClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static FEConsumerSettings()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEConsumer.FEConsumerSettings), IntPtr.Zero);
        }
    }

    [global::System.Runtime.InteropServices.GuidAttribute("7494C9DD-C1C3-4E7A-842A-7A2E0FB53FDA")]
    public class FEConsumerDataModel : _FEConsumerDataModelClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static FEConsumerDataModel()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEConsumer.FEConsumerDataModel), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEParser
{
    [global::System.Runtime.InteropServices.GuidAttribute("08E7F301-1772-41A6-ACEB-00F3CFEBCD79")]
    public class FEParserController : _FEParserControllerClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static FEParserController()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParser.FEParserController), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEConsumePlugin_LSDYNA
{
    [global::System.Runtime.InteropServices.GuidAttribute("FD771987-3604-4567-AC95-7A4F261EB631")]
    public class LSDYNAConsumer : _LSDYNAConsumerClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static LSDYNAConsumer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEConsumePlugin_LSDYNA.LSDYNAConsumer), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEConsumePlugin_NASTRAN
{
    [global::System.Runtime.InteropServices.GuidAttribute("D229FDAB-24B6-44E6-A856-0237F2664CD2")]
    public class NastranConsumer : _NastranConsumerClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static NastranConsumer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEConsumePlugin_NASTRAN.NastranConsumer), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEConsumePlugin_MELMEDEX
{
    [global::System.Runtime.InteropServices.GuidAttribute("2DA08B8B-EF17-4EE3-BC05-411466E2FBCC")]
    public class CDBConsumer : _CDBConsumerClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static CDBConsumer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEConsumePlugin_MELMEDEX.CDBConsumer), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEConsumePlugin_ABAQUS
{
    [global::System.Runtime.InteropServices.GuidAttribute("CAD993C3-ED7B-4ED4-BFAC-7200BA36E2FB")]
    public class AbaqusConsumer : _AbaqusConsumerClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static AbaqusConsumer()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEConsumePlugin_ABAQUS.AbaqusConsumer), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    /// <summary>
    /// Adapters that turn LS-DYNA parser collections and maps into standard .NET sequences and
    /// dictionaries.
    /// </summary>
    public static class FEParsePlugin_LSDYNA_Extensions
    {
        /// <summary>
        /// Native collections use 1-based indices, so i runs from 1 to Count inclusive. A Count of
        /// 0 yields nothing. The method is an iterator, so no native call happens until the
        /// sequence is enumerated, and Count is read again on every pass.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Melmedex.Common.Interop.FEParsePlugin_LSDYNA.ILSDYNAKeywordArgument> ToEnumerable(this Melmedex.Common.Interop.FEParsePlugin_LSDYNA.ILSDYNAKeywordArgumentColl coll)
        {
            for (uint i = 1; i <= coll.Count; i++)
            {
                yield return coll[i];
            }
        }
        /// <summary>
        /// Same 1-based walk, over the strings of one data line. Each element comes from the native
        /// indexer at the moment it is yielded, not from a snapshot taken up front.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<string> ToEnumerable(this Melmedex.Common.Interop.FEParsePlugin_LSDYNA.ILSDYNAKeywordDataLine coll)
        {
            for (uint i = 1; i <= coll.Count; i++)
            {
                yield return coll[i];
            }

        }
        /// <summary>
        /// Same 1-based walk over data lines. If the native collection changes size while a caller
        /// is enumerating, the loop follows the new Count.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Melmedex.Common.Interop.FEParsePlugin_LSDYNA.ILSDYNAKeywordDataLine> ToEnumerable(this Melmedex.Common.Interop.FEParsePlugin_LSDYNA.ILSDYNAKeywordDataLineColl coll)
        {
            for (uint i = 1; i <= coll.Count; i++)
            {
                yield return coll[i];
            }

        }
        /// <summary>
        /// Walks the native map from Begin to End and copies each name and value pair into a new
        /// managed dictionary. An empty map has Begin equal to End, so the loop never runs and the
        /// result is an empty dictionary.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> ToDictionary(this Melmedex.Common.Interop.FEParsePlugin_LSDYNA.ILSDYNAFieldValueMapCOM map)
        {
            Melmedex.Common.Interop.FEParsePlugin_LSDYNA.ILSDYNAFieldValueMapItrCOM start = map.Begin;
            Melmedex.Common.Interop.FEParsePlugin_LSDYNA.ILSDYNAFieldValueMapItrCOM end = map.End;
            System.Collections.Generic.Dictionary<string, object> d = new System.Collections.Generic.Dictionary<string, object>();
            // IsEqual returns 0 while the two iterators differ, so the loop stops at the first
            // position that matches End. End itself is never read.
            while (start.IsEqual(end) == 0)
            {
                // Assignment through the indexer replaces an earlier entry, so a repeated name
                // keeps its last value instead of throwing, as Add would.
                d[start.Name] = start.Value;
                // Advance only after both Name and Value have been read at the current position.
                // Moving the increment above the read would skip the first entry and read the End
                // position.
                start.Increment();
            }
            return d;
        }
    }

    /// <summary>
    /// Like every wrapper here, the static constructor registers the creation callback before the
    /// first instance is created, so creation always goes through the component loader.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("F84C1EDC-2272-4A3E-A96E-6278D7F26474")]
    public class LSDYNAParser : _LSDYNAParserClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static LSDYNAParser()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParsePlugin_LSDYNA.LSDYNAParser), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("743774FD-8247-40A6-80D8-A954457216EB")]
    public class LSDYNAParserSettings : _LSDYNAParserSettingsClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static LSDYNAParserSettings()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParsePlugin_LSDYNA.LSDYNAParserSettings), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("BD540630-DE44-449E-A24F-A6FA7FCF7D82")]
    public class LSDYNACommandRepository : _LSDYNACommandRepositoryClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static LSDYNACommandRepository()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParsePlugin_LSDYNA.LSDYNACommandRepository), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Managed wrapper for the field value map that ToDictionary reads.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("CA61FE22-2AF8-4058-873D-4D071847793C")]
    public class AnsLSDYNAFieldValueMap : _AnsLSDYNAFieldValueMapClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static AnsLSDYNAFieldValueMap()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParsePlugin_LSDYNA.AnsLSDYNAFieldValueMap), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    [global::System.Runtime.InteropServices.GuidAttribute("40C97D3A-DB9B-40EF-B8C0-A2C5439C229B")]
    public class NASTRANParser : _NASTRANParserClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static NASTRANParser()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParsePlugin_NASTRAN.NASTRANParser), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("943A17CD-CB40-4F4D-B5A7-E65A9F2B9865")]
    public class NASTRANCommandsRepository : _NASTRANCommandsRepositoryClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static NASTRANCommandsRepository()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParsePlugin_NASTRAN.NASTRANCommandsRepository), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    [global::System.Runtime.InteropServices.GuidAttribute("F1D1E1EF-5492-4EC6-AD5B-62C0BA405995")]
    public class CDBParser : _CDBParserClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static CDBParser()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParsePlugin_MELMEDEX.CDBParser), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("F7660570-7555-4FE1-B025-A5CD1AF71E64")]
    public class CDBCommandsRepository : _CDBCommandsRepositoryClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static CDBCommandsRepository()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParsePlugin_MELMEDEX.CDBCommandsRepository), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_ABAQUS {
    /// <summary>
    /// Adapters that turn Abaqus parser collections into IEnumerable so callers can use foreach and
    /// LINQ.
    /// </summary>
    public static class FEParsePlugin_ABAQUS_Extensions {
        /// <summary>
        /// The Abaqus collections follow the same 1-based indexing as the LS-DYNA ones, from 1
        /// through Count inclusive. The enumeration is deferred until a caller iterates.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Melmedex.Common.Interop.FEParsePlugin_ABAQUS.IAbaqusKeywordArgument> ToEnumerable(this Melmedex.Common.Interop.FEParsePlugin_ABAQUS.IAbaqusKeywordArgumentColl coll) {
            for (uint i = 1; i <= coll.Count; i += 1) {
                yield return coll[i];

            }
        }
        /// <summary>
        /// Yields the strings of one Abaqus data line in index order, from 1 through Count.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<string> ToEnumerable(this Melmedex.Common.Interop.FEParsePlugin_ABAQUS.IAbaqusKeywordDataLine coll) {
            for (uint i = 1; i <= coll.Count; i += 1) {
                yield return coll[i];

            }
        }
        /// <summary>
        /// Yields each Abaqus data line in index order. An empty collection produces an empty
        /// sequence.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Melmedex.Common.Interop.FEParsePlugin_ABAQUS.IAbaqusKeywordDataLine> ToEnumerable(this Melmedex.Common.Interop.FEParsePlugin_ABAQUS.IAbaqusKeywordDataLineColl coll) {
            for (uint i = 1; i <= coll.Count; i += 1) {
                yield return coll[i];

            }
        }
    }

    [global::System.Runtime.InteropServices.GuidAttribute("DC43BD4A-9ECC-4551-AFD5-1F8EE4A4520D")]
    public class ABAQUSParser : _ABAQUSParserClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static ABAQUSParser()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParsePlugin_ABAQUS.ABAQUSParser), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("885AFD72-489F-4893-A29A-47F41F94EB4F")]
    public class ABAQUSParserSettings : _ABAQUSParserSettingsClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static ABAQUSParserSettings()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParsePlugin_ABAQUS.ABAQUSParserSettings), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("C96F2383-13E6-4FA5-A57D-170B35545D02")]
    public class ABAQUSCommandRepository : _ABAQUSCommandRepositoryClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static ABAQUSCommandRepository()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.FEParsePlugin_ABAQUS.ABAQUSCommandRepository), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FECommandsModel
{
    /// <summary>
    /// Helpers for command collections and for moving serialized repository data into managed
    /// memory.
    /// </summary>
    public static class FECommandsModel_Extensions
    {
        /// <summary>
        /// Yields the commands in repository order using 1-based indices. Starting at 0 would ask
        /// the native indexer for a position outside its range.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Melmedex.Common.Interop.FECommandsModel.ICommand> ToEnumerable(this Melmedex.Common.Interop.FECommandsModel.ICommandColl coll)
        {
            for (uint i = 1; i <= coll.Count; i++)
            {
                yield return coll[i];
            }
        }

        /// <summary>
        /// The native side allocates the buffer and hands back its pointer and length, and this
        /// method returns a managed copy. The copy must finish before FreeMemory runs, because
        /// after that call memPtr no longer points at data this code may read.
        /// </summary>
        public static byte[] SerializeToByteArray(this Melmedex.Common.Interop.FECommandsModel.ICommandRepository commandRepository)
        {
            IntPtr memPtr;
            ulong len;
            commandRepository.Serialize(out memPtr, out len);
            // len is a ulong, but a managed array and Marshal.Copy take int lengths. Any length
            // above int.MaxValue (2,147,483,647) cannot be copied in one array, so the array size
            // sets the upper limit on what this method can return. A length of zero gives an empty
            // array and copies nothing.
            byte[] managedArray = new byte[len];
            // This copies exactly managedArray.Length bytes, so the array size and the reported
            // length stay the same. For example, len = 16 copies 16 bytes from memPtr into indices
            // 0 through 15.
            System.Runtime.InteropServices.Marshal.Copy(memPtr, managedArray, 0, managedArray.Length);
            // The buffer goes back through the repository that allocated it, not through a Marshal
            // free routine, so the same allocator releases it. Every byte the caller needs is
            // already in managedArray at this point.
            commandRepository.FreeMemory(memPtr);
            return managedArray;
        }
    }
}

namespace Melmedex.Common.Interop.DSValidation
{
    [global::System.Runtime.InteropServices.GuidAttribute("302DC5B2-6503-48E3-B4BF-40598387D889")]
    public class DSValidationService : _DSValidationServiceClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static DSValidationService()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSValidation.DSValidationService), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("8FACEBA9-0DF9-49F6-A936-7A2F048B7512")]
    public class AnalysisDataHelpers : _AnalysisDataHelpersClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static AnalysisDataHelpers()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSValidation.AnalysisDataHelpers), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("F450B736-3E7A-44F7-8FFD-EE6D6CD3B79D")]
    public class DPFScriptParser : _DPFScriptParserClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static DPFScriptParser()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSValidation.DPFScriptParser), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.DataAnalytics
{
    [global::System.Runtime.InteropServices.GuidAttribute("1447BBE9-A829-40D1-B8DA-1BFCEEFDD74D")]
    public class AnalyticsService : _AnalyticsServiceClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static AnalyticsService()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DataAnalytics.AnalyticsService), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("4075CEBE-3245-4846-ADB2-09B5EE667406")]
    public class AnalyticsDB : _AnalyticsDBClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static AnalyticsDB()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DataAnalytics.AnalyticsDB), IntPtr.Zero);
        }
    }
    [global::System.Runtime.InteropServices.GuidAttribute("6B48CCE9-C4FC-43F9-B84C-BCCE1DBC53E6")]
    public class AnalyticsHelper : _AnalyticsHelperClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static AnalyticsHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DataAnalytics.AnalyticsHelper), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsImage2
{
    [global::System.Runtime.InteropServices.GuidAttribute("1B815248-9ACF-45A1-9E49-A45D38B4384F")]
    public class ImageFactory : _ImageFactoryClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static ImageFactory()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsImage2.ImageFactory), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AnsImage
{
    [global::System.Runtime.InteropServices.GuidAttribute("FDAD9230-19E7-4BD3-B7BB-6836161491D1")]
    public class AnsImageItf : _AnsImageItfClass
    {
        // Static constructor. No need to call static constructors elsewhere.
        static AnsImageItf()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }

        // The callback factory method that unmanaged code will call to create an instance of this class
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsImage.AnsImageItf), IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.AAPPostInterop {
    /// <summary>
    /// ComImport with InterfaceIsIUnknown binds methods by vtable slot, not by name. The order of
    /// members here must match the native interface exactly, and adding, removing or reordering one
    /// shifts every later slot.
    /// </summary>
    [ComImport, Guid("CE842AB3-6E5A-45D0-908A-C9D3D632E966"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMechanicalApplicationContextInterop {
        /// <summary>
        /// The result is marshalled as a bare IUnknown, so callers must cast it to the interface
        /// they expect. That cast performs a QueryInterface and throws if the object does not
        /// support the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSimEntityById([In] int simId);
    }

    /// <summary>
    /// The property getters occupy vtable slots in the order they are declared: PostProvider first,
    /// then ApplicationContext. Swapping these two declarations would call the wrong native method.
    /// </summary>
    [ComImport, Guid("374356B0-30EF-47B9-9464-1258C621F2C5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMechanicalApplicationInterop {
        /// <summary>
        /// The return value is marshalled as an interface pointer and wrapped as
        /// IMechanicalPostProviderInterop.
        /// </summary>
        IMechanicalPostProviderInterop PostProvider { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        IMechanicalApplicationContextInterop ApplicationContext { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
