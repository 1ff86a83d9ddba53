/*
 * Gives test scripts static entry points for driving meshing and checking its results in the
 * active window. Some public MeshTestUtilities methods build object lists and call MeshMethods
 * directly; the rest forward to one MeshTestUtilitiesStatic instance that is created on first use.
 * That instance unwraps the active window to its internal document and walks the document's
 * blockings. From them it sums block, node or element counts or finds the lowest element quality,
 * then compares the result with expected values. Each check sends a <ValidationStatus> or
 * <ValidationError> message to the session status queue and also passes it to WriteLine, which
 * writes to the console or to each hexa blocking's log.
 */
using OblaLio.Api.V23;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23.Unsupported.Internal.Test.Analysis
{
    /// <summary>
    /// Unsupported class(es), properties and methods may lead to undefined
    /// behavior, such as loss of data, premature obsolescence, errors,
    /// system crashes, high latency, or customer mystification.
    /// </summary>
    public class MeshTestUtilities
    {
        /// <summary>
        /// Holds the single forwarding target; it stays null until Static is first read.
        /// </summary>
        static MeshTestUtilitiesStatic factory;
        static MeshTestUtilitiesStatic Static
        {
            // Creates the instance through SingleCall.Create on the first read and returns the
            // cached one afterwards, so every forwarding call below shares it.
            get { return factory ??
                (factory = SingleCall.Create<MeshTestUtilitiesStatic>()); }
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void EnableMeshTab()
        {
            // Calls MeshMethods.EnableMeshing directly, without going through the Static instance.
            OblaLio.Api.V23.Analysis.MeshMethods.EnableMeshing();
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void CreateVolumeMesh()
        {
            // Passes the bodies themselves, not their faces, of the root part of the active
            // window's active context to MeshMethods.CreateMesh.
            OblaLio.Api.V23.Window window = OblaLio.Api.V23.Window.ActiveWindow;
            // The bodies are used only if the Bodies collection converts to
            // ICollection<IDocObject>; when it does not, objs is null and the check below throws.
            ICollection<IDocObject> objs =
                (window.ActiveContext.Root as IPart).Bodies as ICollection<IDocObject>;
            // Throws ArgumentException both for a failed conversion and for a part with no bodies,
            // so CreateMesh is only reached with at least one object.
            if (objs == null || !objs.Any())
            {
                throw new ArgumentException("The objects collection is empty.");
            }

            OblaLio.Api.V23.Analysis.MeshMethods.CreateMesh(window, objs);
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void CreateSurfaceMesh()
        {
            // Unlike CreateVolumeMesh, this collects the faces of the root part's bodies plus the
            // part's existing meshes, rather than the bodies themselves.
            OblaLio.Api.V23.Window window = OblaLio.Api.V23.Window.ActiveWindow;
            OblaLio.Api.V23.IPart part = window.ActiveContext.Root as OblaLio.Api.V23.IPart;
            List<IDocObject> objs = new List<IDocObject>();
            foreach (var body in part.Bodies)
            {
                // A body whose Faces collection does not convert to ICollection<IDocObject>
                // contributes no faces and is skipped without any message.
                var faces = body.Faces as ICollection<IDocObject>;
                if (faces != null)
                {
                    objs.AddRange(faces);
                }
            }
            // Existing meshes of the part are appended after all faces, and null entries are left
            // out.
            foreach (var mesh in part.Meshes)
            {
                if (mesh != null)
                {
                    objs.Add(mesh);
                }
            }
            // A part with no convertible faces and no meshes ends in ArgumentException before
            // CreateMesh is called.
            if (!objs.Any())
            {
                throw new ArgumentException("The objects collection is empty.");
            }

            OblaLio.Api.V23.Analysis.MeshMethods.CreateMesh(window, objs);
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void Test(string name)
        {
            // Forwards to the shared instance, which reports the outcome on the status queue
            // instead of returning it to the caller.
            Static.Test(name);
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void DisableBackgroundLoading()
        {
            // Sets UserSettings.Default.UseBackgroundLoading to false through the shared instance;
            // EnableBackgroundLoading sets the same setting back to true.
            Static.DisableBackgroundLoading();
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void EnableBackgroundLoading()
        {
            Static.EnableBackgroundLoading();
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void WriteInfo(string info)
        {
            // Reports the text as a <ValidationStatus> information message and also writes it
            // through WriteLine.
            Static.WriteInfo(info);
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void WriteLine(string s)
        {
            // Goes to the console unless IncubatorOptions.BlockingLog is set; when it is set, each
            // hexa blocking's log receives the text instead.
            Static.WriteLine(s);
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void Validate(int i0, int i, string mes, double tol)
        {
            // Compares the actual value i with the expected value i0, allowing a difference of tol
            // percent of i; the internal Validate shows a worked case.
            Static.Validate(i0, i, mes, tol);
        }


        /// <summary>
        /// Uses a tolerance of 0.0, so any difference between i and i0 is reported as an error.
        /// </summary>
        public static void Validate(int i0, int i, string mes)
        {
            Static.Validate(i0, i, mes, 0.0);
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void ValidateFile(string path, long size, string name, double tol)
        {
            // Compares the file's length on disk with size, allowing tol percent of size; name,
            // when given, prefixes the message.
            Static.ValidateFile(path, size, name, tol);
        }


        /// <summary>
        /// Zero tolerance: the file must be exactly size bytes long to pass.
        /// </summary>
        public static void ValidateFile(string path, long size, string name)
        {
            Static.ValidateFile(path, size, name, 0.0);
        }


        /// <summary>
        /// No name and zero tolerance, so the message reads just "File Size (...)".
        /// </summary>
        public static void ValidateFile(string path, long size)
        {
            Static.ValidateFile(path, size, "", 0.0);
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void ValidateBlocks(int free, int swept, int mapped, double quality)
        {
            // The public order is free, swept, mapped, but the internal method takes free, mapped,
            // swept, so the last two are passed in swapped positions to match it; the quality
            // check runs after the block checks.
            Static.ValidateBlocks(free, mapped, swept);
            Static.ValidateMinQuality(quality);
        }


        /// <summary>
        /// With three int arguments, overload resolution picks this overload over the double one,
        /// so ValidateBlocks(2, 3, 4) checks 2 free, 3 swept and 4 mapped blocks.
        /// </summary>
        public static void ValidateBlocks(int free, int swept, int mapped)
        {
            Static.ValidateBlocks(free, mapped, swept);
        }


        /// <summary>
        /// A double third argument selects this overload: ValidateBlocks(2, 3, 0.2) checks 2 free
        /// and 3 mapped blocks and a minimum quality of 0.2, while -1 skips the swept check.
        /// </summary>
        public static void ValidateBlocks(int free, int mapped, double quality)
        {
            Static.ValidateBlocks(free, mapped, -1);
            Static.ValidateMinQuality(quality);
        }


        /// <summary>
        /// Checks only the free and mapped counts, because -1 disables the swept comparison.
        /// </summary>
        public static void ValidateBlocks(int free, int mapped)
        {
            Static.ValidateBlocks(free, mapped, -1);
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void ValidateMinQuality(double quality)
        {
            Static.ValidateMinQuality(quality);
        }


        public static void ValidateMinQuality()
        {
            // Uses 0.01 as the lowest acceptable element quality, the same value as the internal
            // method's default.
            Static.ValidateMinQuality(0.01);
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static double GetMinQuality()
        {
            // Returns double.MaxValue when no blocking in the active document has pre-mesh
            // information.
            return Static.GetMinQuality();
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static int NumMappedBlocks()
        {
            // Each counting call walks all blockings of the active document again, because nothing
            // is cached between calls.
            return Static.NumMappedBlocks();
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static int NumSweptBlocks()
        {
            return Static.NumSweptBlocks();
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static int NumFreeBlocks()
        {
            return Static.NumFreeBlocks();
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void ValidateNodes(int count)
        {
            // Uses a 5% band; tolerance here is a fraction of count, not a percentage as in
            // Validate and ValidateFile.
            Static.ValidateNodes(count, 0.05);
        }


        /// <summary>
        /// Because tolerance is a fraction, 0.1 accepts node counts within 10% of count either way.
        /// </summary>
        public static void ValidateNodes(int count, double tolerance)
        {
            Static.ValidateNodes(count, tolerance);
        }


        /// <summary>
        /// Unsupported class(es), properties and methods may lead to undefined
        /// behavior, such as loss of data, premature obsolescence, errors,
        /// system crashes, high latency, or customer mystification.
        /// </summary>
        public static void ValidateElements(int count)
        {
            // Applies the same 0.05 fractional band as ValidateNodes to the element count.
            Static.ValidateElements(count, 0.05);
        }


        public static void ValidateElements(int count, double tolerance)
        {
            Static.ValidateElements(count, tolerance);
        }
    }


    /// <summary>
    /// Does the work behind the public static methods; every method looks up the active window's
    /// document again on each call instead of keeping it in a field.
    /// </summary>
    internal class MeshTestUtilitiesStatic : RemoteStatic
    {
        public void Test(string name)
        {
            // get internal document
            StatusQueue statusQueue = OblaLio.UserInterface.Session.Current.StatusQueue;
            // Window.Unwrap exposes the internal host window, and its Document is cast to the
            // internal document type that the mesh modeler and blocking helpers work with.
            OblaLio.Document internalDoc =
                (OblaLio.Document)((OblaLio.UserInterface.IHostWindow)
                Window.Unwrap("window", Window.ActiveWindow)).Document;
            // Without a document the method reports an error and returns before any test runs.
            if (internalDoc == null)
            {
                statusQueue.ReportStatus("internalDoc == null", OblaLio.StatusMessageType.Error);
                return;
            }

            // A document that has no mesh modeler is also reported as an error, and no test is
            // started.
            if (MelmedexSessionModelManager.Instance.GetDocMeshModeler(internalDoc) == null)
            {
                statusQueue.ReportStatus("meshModeler == null",
                    OblaLio.StatusMessageType.Error);
                return;
            }

            // Runs before any test so that, when delayed loading of the meshing integration is on,
            // the connect command has been executed first.
            InitializeDelayedLoadedMeshing();

            // Only "all" or names starting with "Blocking.Test" are run; any other name falls
            // through to "Unknown test!" at the end.
            if (name.StartsWith("Blocking.Test") || name == "all")
            {
                // The design is taken from the document's context so that its root part can be
                // handed to each test.
                IDesign design = OblaLio.Design.GetDesign(
                    DocManager.Instance.GetContext(internalDoc));

                // run tests and display the results
                if (name == "all")
                {
                    // Runs Blocking.Test1 through Blocking.Test8 in turn and counts the failures;
                    // a failing test does not stop the ones after it.
                    uint failedCount = 0;
                    for (uint testNum = 1; testNum <= 8; ++testNum)
                    {
                        // A false result from RunTest counts as one failure; the three flags are
                        // the same for every test in the loop.
                        if (!OblaLio.Commands.BlkTestingHelper.RunTest(
                            design.RootPart,
                            "Blocking.Test" + testNum,
                            false, false, true))
                        {
                            failedCount++;
                        }
                    }

                    // Exactly one failure gives "1 test failed.", three failures give "3 tests
                    // failed.", and zero failures give "All tests passed." as information.
                    if (failedCount == 1)
                    {
                        statusQueue.ReportStatus("1 test failed.",
                            OblaLio.StatusMessageType.Error);
                        return;
                    }

                    if (failedCount > 1)
                    {
                        statusQueue.ReportStatus(failedCount + " tests failed.",
                            OblaLio.StatusMessageType.Error);
                        return;
                    }

                    statusQueue.ReportStatus("All tests passed.",
                        OblaLio.StatusMessageType.Information);
                    return;
                }

                // A single named test, such as "Blocking.Test3", is run against the root part and
                // reported in quotes as passed or failed.
                if (!OblaLio.Commands.BlkTestingHelper.RunTest(
                    design.RootPart,
                    name,
                    false, false, true))
                {
                    statusQueue.ReportStatus("\"" + name + "\" failed.",
                        OblaLio.StatusMessageType.Error);
                    return;
                }

                statusQueue.ReportStatus("\"" + name + "\" passed.",
                    OblaLio.StatusMessageType.Information);
                return;
            }

            statusQueue.ReportStatus("Unknown test!",
                OblaLio.StatusMessageType.Error);
        }


        public void DisableBackgroundLoading()
        {
            UserSettings.Default.UseBackgroundLoading = false;
        }


        public void EnableBackgroundLoading()
        {
            UserSettings.Default.UseBackgroundLoading = true;
        }


        public void WriteLine(string s)
        {
            // When the blocking log option is off, output goes to the console only. When it is on,
            // the console gets nothing and each hexa blocking of the active document logs the
            // text, so with no document or no blockings the text is not written anywhere.
            if (!OblaLio.IncubatorOptions.BlockingLog)
            {
                System.Console.WriteLine(s);
            }
            else
            {
                OblaLio.Document internalDoc = (OblaLio.Document)(
                    (OblaLio.UserInterface.IHostWindow)Window.Unwrap(
                        "window", Window.ActiveWindow)).Document;
                if (internalDoc != null)
                {
                    // Null blockings, and blockings that have no hexa blocking, are skipped
                    // without any message.
                    foreach (OblaLio.IBlocking iBlocking
                    in OblaLio.Commands.BlockingHelper.GetBlockings(internalDoc, false))
                    {
                        if (iBlocking != null)
                        {
                            OblaLio.BlockModeler.IHexaBlocking hexaBlocking =
                                iBlocking.GetHexaBlocking();
                            if (hexaBlocking != null)
                            {
                                hexaBlocking.PrintToLog(s);
                            }
                        }
                    }
                }
            }
        }


        public void WriteInfo(string s)
        {
            StatusQueue statusQueue = OblaLio.UserInterface.Session.Current.StatusQueue;
            // Wraps the text in <ValidationStatus> tags so that it has the same shape as the
            // passing messages from the Validate methods.
            string message = "<ValidationStatus>" + s + "</ValidationStatus>";
            statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Information);
            // The same tagged text goes both to the status queue and through WriteLine.
            WriteLine(message);
        }


        public void Validate(int i0, int i, string mes, double tol = 0.0)
        {
            StatusQueue statusQueue = OblaLio.UserInterface.Session.Current.StatusQueue;

            // if too big a difference report as error
            if (Math.Abs(i - i0) > i * tol / 100.0)
            {
                // The error shows the actual value first and the expected value second, for
                // example "mes (104 != 100)".
                string message =
                    "<ValidationError>" + mes + " (" + i + " != " + i0 + ")" + "</ValidationError>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Error);
                WriteLine(message);
            }
            else
            {
                string message =
                    "<ValidationStatus>" + mes + " (" + i + ")" + "</ValidationStatus>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Information);
                WriteLine(message);
            }
        }


        public void ValidateFile(string path, long size, string name = "", double tol = 0.0)
        {
            StatusQueue statusQueue = OblaLio.UserInterface.Session.Current.StatusQueue;
            // FileInfo.Length throws FileNotFoundException when no file exists at path, so a
            // missing file ends in an exception instead of a validation message.
            FileInfo info = new FileInfo(path);
            long size2 = info.Length;

            // A non-empty name gets a trailing space so that it reads, for example, "Mesh File
            // Size (...)"; an empty name leaves just "File Size".
            if (name != "")
            {
                name += " ";
            }

            // if too big a difference report as error
            if (Math.Abs(size - size2) > size * tol / 100.0)
            {
                // This message shows the expected size first and the size on disk second, the
                // reverse of the order used by Validate.
                string message =
                    "<ValidationError>" + name + "File Size (" + size + " != " + size2 + ")"
                    + "</ValidationError>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Error);
                WriteLine(message);
            }
            else
            {
                string message =
                    "<ValidationStatus>" + name + "File Size (" + size + ")"
                    + "</ValidationStatus>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Information);
                WriteLine(message);
            }
        }


        public void ValidateBlocks(int free, int mapped, int swept = -1)
        {
            // Totals are summed over every blocking of the active document; with no document all
            // three stay 0 and are compared as such.
            int freeCount = 0;
            int sweptCount = 0;
            int mappedCount = 0;
            OblaLio.Document internalDoc = (OblaLio.Document)(
                (OblaLio.UserInterface.IHostWindow)Window.Unwrap(
                    "window", Window.ActiveWindow)).Document;
            if (internalDoc != null)
            {
                foreach (OblaLio.IBlocking iBlocking
                in OblaLio.Commands.BlockingHelper.GetBlockings(internalDoc, false))
                {
                    if (iBlocking != null)
                    {
                        // Fresh zeros for each blocking are passed by ref in the order mapped,
                        // swept, free, so each blocking's own counts are added to the totals.
                        int numSweptBlocks = 0;
                        int numFreeBlocks = 0;
                        int numMappedBlocks = 0;
                        OblaLio.Commands.BlockingHelper.countBlockingVolumes(
                            iBlocking, ref numMappedBlocks, ref numSweptBlocks, ref numFreeBlocks);
                        freeCount += numFreeBlocks;
                        sweptCount += numSweptBlocks;
                        mappedCount += numMappedBlocks;
                    }
                }
            }
            // The status queue is fetched only after counting, and each of the up to three checks
            // below reports its own message.
            StatusQueue statusQueue = OblaLio.UserInterface.Session.Current.StatusQueue;

            // validate free block count
            if (free != freeCount)
            {
                string message =
                    "<ValidationError>Free Blocks (" + freeCount + " != " + free + ")"
                    + "</ValidationError>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Error);
                WriteLine(message);
            }
            else
            {
                string message =
                    "<ValidationStatus>Free Blocks (" + freeCount + ")" + "</ValidationStatus>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Information);
                WriteLine(message);
            }

            // A negative swept value, such as the -1 default, skips the swept check entirely; 0
            // still requires that there are no swept blocks.
            if (swept >= 0)
            {
                // validate swept block count
                if (swept != sweptCount)
                {
                    string message =
                        "<ValidationError>Swept Blocks (" + sweptCount + " != " + swept + ")"
                        + "</ValidationError>";
                    statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Error);
                    WriteLine(message);
                }
                else
                {
                    string message =
                        "<ValidationStatus>Swept Blocks (" + sweptCount + ")"
                        + "</ValidationStatus>";
                    statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Information);
                    WriteLine(message);
                }
            }

            // validate mapped block count
            if (mapped != mappedCount)
            {
                string message =
                    "<ValidationError>Mapped Blocks (" + mappedCount + " != " + mapped + ")"
                    + "</ValidationError>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Error);
                WriteLine(message);
            }
            else
            {
                string message =
                    "<ValidationStatus>Mapped Blocks (" + mappedCount + ")" + "</ValidationStatus>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Information);
                WriteLine(message);
            }
        }


        public void ValidateMinQuality(double quality = 0.01)
        {
            OblaLio.Document internalDoc = (OblaLio.Document)(
                (OblaLio.UserInterface.IHostWindow)Window.Unwrap(
                    "window", Window.ActiveWindow)).Document;
            // Starts at double.MaxValue so that the first blocking with pre-mesh information
            // always sets the minimum.
            double minQuality = double.MaxValue;
            if (internalDoc != null)
            {
                foreach (OblaLio.IBlocking iBlocking
                in OblaLio.Commands.BlockingHelper.GetBlockings(internalDoc, false))
                {
                    if (iBlocking != null)
                    {
                        OblaLio.BlockModeler.IHexaBlocking hexaBlocking =
                            iBlocking.GetHexaBlocking();
                        // Only blockings whose GetPreMeshInfo returns true contribute, and that
                        // call is made before GetMinElementQuality is read.
                        if (hexaBlocking != null && hexaBlocking.GetPreMeshInfo())
                        {
                            if (hexaBlocking.GetMinElementQuality() < minQuality)
                            {
                                minQuality = hexaBlocking.GetMinElementQuality();
                            }
                        }
                    }
                }
            }
            StatusQueue statusQueue = OblaLio.UserInterface.Session.Current.StatusQueue;
            // If no blocking contributed, minQuality is still double.MaxValue, which is never
            // below quality, so the check passes; a value equal to quality also passes, for
            // example 0.01 against 0.01.
            if (minQuality < quality)
            {
                string message =
                    "<ValidationError>Minimum Quality (" + minQuality + " < " + quality + ")"
                    + "</ValidationError>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Error);
                WriteLine(message);
            }
            else
            {
                // Only the passing message rounds the value to two decimals; the error message
                // prints both values in full.
                string message =
                    "<ValidationStatus>Minimum Quality (" + minQuality.ToString("0.00") + ")"
                    + "</ValidationStatus>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Information);
                WriteLine(message);
            }
        }


        public double GetMinQuality()
        {
            OblaLio.Document internalDoc = (OblaLio.Document)(
                (OblaLio.UserInterface.IHostWindow)Window.Unwrap(
                    "window", Window.ActiveWindow)).Document;
            // Repeats the scan from ValidateMinQuality without reporting anything; double.MaxValue
            // comes back when no blocking has pre-mesh information.
            double minQuality = double.MaxValue;
            if (internalDoc != null)
            {
                foreach (OblaLio.IBlocking iBlocking
                in OblaLio.Commands.BlockingHelper.GetBlockings(internalDoc, false))
                {
                    if (iBlocking != null)
                    {
                        OblaLio.BlockModeler.IHexaBlocking hexaBlocking =
                            iBlocking.GetHexaBlocking();
                        if (hexaBlocking != null && hexaBlocking.GetPreMeshInfo())
                        {
                            if (hexaBlocking.GetMinElementQuality() < minQuality)
                            {
                                minQuality = hexaBlocking.GetMinElementQuality();
                            }
                        }
                    }
                }
            }
            return minQuality;
        }


        public int NumMappedBlocks()
        {
            // Each of the three counting methods calls countBlockingVolumes for every blocking and
            // keeps only one of its three outputs, so reading all three counts means three full
            // scans.
            int mappedCount = 0;
            OblaLio.Document internalDoc = (OblaLio.Document)(
                (OblaLio.UserInterface.IHostWindow)Window.Unwrap(
                    "window", Window.ActiveWindow)).Document;
            if (internalDoc != null)
            {
                foreach (OblaLio.IBlocking iBlocking
                in OblaLio.Commands.BlockingHelper.GetBlockings(internalDoc, false))
                {
                    if (iBlocking != null)
                    {
                        int numSweptBlocks = 0;
                        int numFreeBlocks = 0;
                        int numMappedBlocks = 0;
                        OblaLio.Commands.BlockingHelper.countBlockingVolumes(
                            iBlocking, ref numMappedBlocks, ref numSweptBlocks, ref numFreeBlocks);
                        mappedCount += numMappedBlocks;
                    }
                }
            }
            return mappedCount;
        }


        public int NumSweptBlocks()
        {
            int sweptCount = 0;
            OblaLio.Document internalDoc = (OblaLio.Document)(
                (OblaLio.UserInterface.IHostWindow)Window.Unwrap(
                    "window", Window.ActiveWindow)).Document;
            if (internalDoc != null)
            {
                foreach (OblaLio.IBlocking iBlocking
                in OblaLio.Commands.BlockingHelper.GetBlockings(internalDoc, false))
                {
                    if (iBlocking != null)
                    {
                        int numSweptBlocks = 0;
                        int numFreeBlocks = 0;
                        int numMappedBlocks = 0;
                        OblaLio.Commands.BlockingHelper.countBlockingVolumes(
                            iBlocking, ref numMappedBlocks, ref numSweptBlocks, ref numFreeBlocks);
                        sweptCount += numSweptBlocks;
                    }
                }
            }
            return sweptCount;
        }


        public int NumFreeBlocks()
        {
            int freeCount = 0;
            OblaLio.Document internalDoc = (OblaLio.Document)(
                (OblaLio.UserInterface.IHostWindow)Window.Unwrap(
                    "window", Window.ActiveWindow)).Document;
            if (internalDoc != null)
            {
                foreach (OblaLio.IBlocking iBlocking
                in OblaLio.Commands.BlockingHelper.GetBlockings(internalDoc, false))
                {
                    if (iBlocking != null)
                    {
                        int numSweptBlocks = 0;
                        int numFreeBlocks = 0;
                        int numMappedBlocks = 0;
                        OblaLio.Commands.BlockingHelper.countBlockingVolumes(
                            iBlocking, ref numMappedBlocks, ref numSweptBlocks, ref numFreeBlocks);
                        freeCount += numFreeBlocks;
                    }
                }
            }
            return freeCount;
        }


        public void ValidateNodes(int count, double tolerance = 0.05)
        {
            OblaLio.Document internalDoc = (OblaLio.Document)(
                (OblaLio.UserInterface.IHostWindow)Window.Unwrap(
                    "window", Window.ActiveWindow)).Document;
            // Sums GetNumMeshNodes only over blockings with pre-mesh information; without a
            // document the sum stays 0.
            int nodeCount = 0;
            if (internalDoc != null)
            {
                foreach (OblaLio.IBlocking iBlocking
                in OblaLio.Commands.BlockingHelper.GetBlockings(internalDoc, false))
                {
                    if (iBlocking != null)
                    {
                        OblaLio.BlockModeler.IHexaBlocking hexaBlocking =
                            iBlocking.GetHexaBlocking();
                        if (hexaBlocking != null && hexaBlocking.GetPreMeshInfo())
                        {
                            nodeCount += hexaBlocking.GetNumMeshNodes();
                        }
                    }
                }
            }
            StatusQueue statusQueue = OblaLio.UserInterface.Session.Current.StatusQueue;
            // The band is a fraction of count: count = 1000 with tolerance 0.05 accepts 950 to
            // 1050, and 940 nodes give "Nodes (940 < 950.0)".
            double lowNodeCount = count * (1.0 - tolerance);
            double highNodeCount = count * (1.0 + tolerance);
            // Both bounds are inclusive, so a node count of exactly 950 or 1050 passes.
            if (nodeCount < lowNodeCount)
            {
                string message =
                    "<ValidationError>Nodes (" + nodeCount + " < "
                    + lowNodeCount.ToString("0.0") + ")"
                    + "</ValidationError>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Error);
                WriteLine(message);
            }
            else if (nodeCount > highNodeCount)
            {
                string message =
                    "<ValidationError>Nodes (" + nodeCount + " > "
                    + highNodeCount.ToString("0.0") + ")"
                    + "</ValidationError>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Error);
                WriteLine(message);
            }
            else
            {
                string message =
                    "<ValidationStatus>Nodes (" + nodeCount + ")"
                    + "</ValidationStatus>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Information);
                WriteLine(message);
            }
        }


        public void ValidateElements(int count, double tolerance = 0.05)
        {
            OblaLio.Document internalDoc = (OblaLio.Document)(
                (OblaLio.UserInterface.IHostWindow)Window.Unwrap(
                    "window", Window.ActiveWindow)).Document;
            // Uses the same scan as ValidateNodes, but sums GetNumElements instead of node counts.
            int elementCount = 0;
            if (internalDoc != null)
            {
                foreach (OblaLio.IBlocking iBlocking
                in OblaLio.Commands.BlockingHelper.GetBlockings(internalDoc, false))
                {
                    if (iBlocking != null)
                    {
                        OblaLio.BlockModeler.IHexaBlocking hexaBlocking =
                            iBlocking.GetHexaBlocking();
                        if (hexaBlocking != null && hexaBlocking.GetPreMeshInfo())
                        {
                            elementCount += hexaBlocking.GetNumElements();
                        }
                    }
                }
            }
            StatusQueue statusQueue = OblaLio.UserInterface.Session.Current.StatusQueue;
            // count = 200 with tolerance 0.05 accepts 190 to 210 elements, and 215 is reported as
            // "Elements (215 > 210.0)".
            double lowElementCount = count * (1.0 - tolerance);
            double highElementCount = count * (1.0 + tolerance);
            if (elementCount < lowElementCount)
            {
                string message =
                    "<ValidationError>Elements (" + elementCount + " < "
                    + lowElementCount.ToString("0.0") + ")"
                    + "</ValidationError>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Error);
                WriteLine(message);
            }
            else if (elementCount > highElementCount)
            {
                string message =
                    "<ValidationError>Elements (" + elementCount + " > "
                    + highElementCount.ToString("0.0") + ")"
                    + "</ValidationError>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Error);
                WriteLine(message);
            }
            else
            {
                string message =
                    "<ValidationStatus>Elements (" + elementCount + ")"
                    + "</ValidationStatus>";
                statusQueue.ReportStatus(message, OblaLio.StatusMessageType.Information);
                WriteLine(message);
            }
        }

        void InitializeDelayedLoadedMeshing()
        {
            // Does nothing unless delayed loading of the meshing integration is enabled in
            // IncubatorOptions.
            if (!OblaLio.IncubatorOptions.MelmedexMeshingIntegrationDelayedLoad)
            {
                return;
            }
            // Executes "Ami.Connect" only when its UI command is not checked, so a command that is
            // already checked is not executed again on later Test calls.
            if (!OblaLio.UICommands.UICommandManager.Instance.GetUICommand(
                "Ami.Connect").Checked)
            {
                OblaLio.UICommands.UICommandManager.Instance.ExecuteUICommand(
                    "Ami.Connect");
            }
        }
    }
}
