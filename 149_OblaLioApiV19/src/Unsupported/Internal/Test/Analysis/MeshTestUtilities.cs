/*
 * Drives meshing from scripts and checks the results, writing pass or fail lines for an automated
 * run. Some static methods of MeshTestUtilities call MeshMethods directly to enable meshing or to
 * build meshes from the active window's root part; the others forward to a lazily created
 * MeshTestUtilitiesStatic. Its checks read the active window's document, sum values over its
 * blockings and compare them with expected numbers. Each verdict goes to the session status queue
 * and to the console, wrapped in ValidationError or ValidationStatus tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.BlockModeler;
using OblaLio.Api.V19.Analysis;

namespace OblaLio.Api.V19.Unsupported.Internal.Test.Analysis
{
    using Document = OblaLio.Document;
    using Session = OblaLio.UserInterface.Session;
    using StatusMessageType = OblaLio.StatusMessageType;

    public class MeshTestUtilities
    {
        static MeshTestUtilitiesStatic factory;

        /// <summary>
        /// Created on first access and reused afterwards by every forwarding method.
        /// </summary>
        static MeshTestUtilitiesStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<MeshTestUtilitiesStatic>()); }
        }

        /// <summary>
        /// Enables meshing through MeshMethods; no check or status message follows.
        /// </summary>
        public static void EnableMeshTab()
        {
            OblaLio.Api.V19.Analysis.MeshMethods.EnableMeshing();
        }

        /// <summary>
        /// Meshes all bodies of the active context's root part in one CreateMesh call.
        /// </summary>
        public static void CreateVolumeMesh()
        {
            var window = Window.ActiveWindow;
            // If the root's Bodies collection cannot be viewed as ICollection<IDocObject>, the as
            // cast gives null, and the same empty-collection exception is thrown as for a part
            // with no bodies.
            var objects = ((window.ActiveContext.Root as IPart).Bodies as ICollection<IDocObject>);
            if (objects == null || !objects.Any())
            {
                throw new ArgumentException("The objects collection is empty.");
            }

            OblaLio.Api.V19.Analysis.MeshMethods.CreateMesh(window, objects);
        }

        /// <summary>
        /// Collects every face of every body plus every non-null mesh of the root part and meshes
        /// them together; bodies whose Faces is not an ICollection&lt;IDocObject&gt; contribute
        /// nothing.
        /// </summary>
        public static void CreateSurfaceMesh()
        {
            var window = Window.ActiveWindow;
            var root = window.ActiveContext.Root as IPart;
            var objects = new List<IDocObject>();
            foreach (var body in root.Bodies)
            {
                var faces = (body.Faces as ICollection<IDocObject>);
                if (faces != null)
                {
                    objects.AddRange(faces);
                }
            }

            foreach (var mesh in root.Meshes)
            {
                if (mesh != null)
                {
                    objects.Add(mesh);
                }
            }
            // Throws only when neither faces nor meshes were found.
            if (!objects.Any())
            {
                throw new ArgumentException("The objects collection is empty.");
            }

            OblaLio.Api.V19.Analysis.MeshMethods.CreateMesh(window, objects);
        }

        public static void Test(string name)
        {
            Static.Test(name);
        }

        /// <summary>
        /// Tolerance here is a percent, unlike ValidateNodes and ValidateElements, where it is a
        /// fraction.
        /// </summary>
        public static void Validate(int i0, int i, string mes, double tol)
        {
            Static.Validate(i0, i, mes, tol);
        }

        /// <summary>
        /// Exact comparison: a tolerance of 0 lets only equal counts pass.
        /// </summary>
        public static void Validate(int i0, int i, string mes)
        {
            Static.Validate(i0, i, mes, 0);
        }

        public static void ValidateFile(string path, long size, string name)
        {
            Static.ValidateFile(path, size, name);
        }

        /// <summary>
        /// Passing an empty name leaves the message prefix as just "File Size".
        /// </summary>
        public static void ValidateFile(string path, long size)
        {
            Static.ValidateFile(path, size, "");
        }

        /// <summary>
        /// The expected counts are handed on as free, mapped, swept to match the order of the
        /// worker's parameters, and then the minimum quality is checked.
        /// </summary>
        public static void ValidateBlocks(int free, int swept, int mapped, double quality)
        {
            Static.ValidateBlocks(free, mapped, swept);
            Static.ValidateMinQuality(quality);
        }

        public static void ValidateBlocks(int free, int swept, int mapped)
        {
            Static.ValidateBlocks(free, mapped, swept);
        }

        /// <summary>
        /// Without a swept count, the worker's default of -1 skips the swept check.
        /// </summary>
        public static void ValidateBlocks(int free, int mapped, double quality)
        {
            Static.ValidateBlocks(free, mapped);
            Static.ValidateMinQuality(quality);
        }

        public static void ValidateBlocks(int free, int mapped)
        {
            Static.ValidateBlocks(free, mapped);
        }

        public static void ValidateMinQuality(double quality)
        {
            Static.ValidateMinQuality(quality);
        }

        public static void ValidateMinQuality()
        {
            Static.ValidateMinQuality(0.01);
        }

        /// <summary>
        /// Default tolerance 0.05 accepts counts within 5 percent either way.
        /// </summary>
        public static void ValidateNodes(int count)
        {
            Static.ValidateNodes(count, 0.05);
        }

        public static void ValidateNodes(int count, double tolerance)
        {
            Static.ValidateNodes(count, tolerance);
        }

        public static void ValidateElements(int count)
        {
            Static.ValidateElements(count, 0.05);
        }

        public static void ValidateElements(int count, double tolerance)
        {
            Static.ValidateElements(count, tolerance);
        }
    }

    class MeshTestUtilitiesStatic : RemoteStatic
    {
        /// <summary>
        /// Runs blocking tests on the active document's root part. It needs a document and a mesh
        /// modeler; if either is missing, an error status is posted and nothing runs.
        /// </summary>
        public void Test(string name)
        {
            StatusQueue statusQueue = Session.Current.StatusQueue;
            // The document is found by unwrapping the active window to its host window; the same
            // lookup starts each check below.
            Document document = (Document)((IHostWindow)Window.Unwrap("window", Window.ActiveWindow)).Document;
            if (document == null)
            {
                statusQueue.ReportStatus("internalDoc == null", StatusMessageType.Error);
                return;
            }
            var meshModeler = MelmedexSessionModelManager.Instance.GetDocMeshModeler(document);
            if (meshModeler == null)
            {
                statusQueue.ReportStatus("meshModeler == null", StatusMessageType.Error);
                return;
            }
            // Runs before the name is examined, so even an unknown name may trigger the delayed
            // meshing setup.
            InitializeDelayedLoadedMeshing();
            // "all" runs Blocking.Test1 through Blocking.Test8 in turn, any other name beginning
            // with Blocking.Test is run as given, and everything else is reported as unknown.
            if (name.StartsWith("Blocking.Test") || name == "all")
            {
                IDesign design = Design.GetDesign(DocManager.Instance.GetContext(document));
                if (name == "all")
                {
                    uint failedCount = 0u;
                    for (uint testIndex = 1u; testIndex <= 8u; testIndex += 1u)
                    {
                        // Each run passes the same three flags as the single-test path.
                        if (!BlkTestingHelper.RunTest(design.RootPart, "Blocking.Test" + testIndex, false, false, true))
                        {
                            failedCount += 1u;
                        }
                    }
                    // One failure is reported in the singular and more as a count, e.g. "3 tests
                    // failed."; success is reported only when no test failed.
                    if (failedCount == 1u)
                    {
                        statusQueue.ReportStatus("1 test failed.", StatusMessageType.Error);
                        return;
                    }
                    if (failedCount > 1u)
                    {
                        statusQueue.ReportStatus(failedCount + " tests failed.", StatusMessageType.Error);
                        return;
                    }
                    statusQueue.ReportStatus("All tests passed.", StatusMessageType.Progress);
                    return;
                }
                else
                {
                    if (!BlkTestingHelper.RunTest(design.RootPart, name, false, false, true))
                    {
                        statusQueue.ReportStatus("\"" + name + "\" failed.", StatusMessageType.Error);
                        return;
                    }
                    statusQueue.ReportStatus("\"" + name + "\" passed.", StatusMessageType.Progress);
                    return;
                }
            }
            else
            {
                statusQueue.ReportStatus("Unknown test!", StatusMessageType.Error);
            }
        }

        /// <summary>
        /// The allowed difference is a percentage of i, not of i0. With i0 = 100, i = 104 and tol =
        /// 5 the limit is 5.2, so the check passes; with tol = 0 only equal values pass.
        /// </summary>
        public void Validate(int i0, int i, string mes, double tol = 0)
        {
            StatusQueue statusQueue = Session.Current.StatusQueue;
            if (Math.Abs(i - i0) > (double)i * tol / 100.0)
            {
                string message = "<ValidationError>" + mes + " (" + i + " != " + i0 + ")</ValidationError>";
                statusQueue.ReportStatus(message, StatusMessageType.Error);
                // Every verdict goes to both the status queue and the console, so it shows in the
                // session and in captured output.
                Console.WriteLine(message);
            }
            else
            {
                string message = "<ValidationStatus>" + mes + " (" + i + ")</ValidationStatus>";
                statusQueue.ReportStatus(message, StatusMessageType.Progress);
                Console.WriteLine(message);
            }
        }

        public void ValidateFile(string path, long size, string name = "")
        {
            StatusQueue statusQueue = Session.Current.StatusQueue;
            // FileInfo.Length throws if the file does not exist, so a missing file ends the check
            // with an exception rather than a status message.
            long actualSize = new System.IO.FileInfo(path).Length;
            // A non-empty name gets a trailing space so that it reads as a prefix, e.g. "Mesh File
            // Size (...)".
            if (name != "")
            {
                name += " ";
            }
            if (size != actualSize)
            {
                string message = "<ValidationError>" + name + "File Size (" + size + " != " + actualSize + ")</ValidationError>";
                statusQueue.ReportStatus(message, StatusMessageType.Error);
                Console.WriteLine(message);
            }
            else
            {
                string message = "<ValidationStatus>" + name + "File Size (" + size + ")</ValidationStatus>";
                statusQueue.ReportStatus(message, StatusMessageType.Progress);
                Console.WriteLine(message);
            }
        }

        /// <summary>
        /// Sums the free, swept and mapped block counts over every non-null blocking of the active
        /// document and compares each with its expected value. A null document leaves all three
        /// counts at zero. A negative swept value, such as the default -1, skips the swept
        /// comparison.
        /// </summary>
        public void ValidateBlocks(int free, int mapped, int swept = -1)
        {
            int numFreeBlocks = 0;
            int numSweptBlocks = 0;
            int numMappedBlocks = 0;

            Document document = (Document)((IHostWindow)Window.Unwrap("window", Window.ActiveWindow)).Document;
            if (document != null)
            {
                OblaLio.IBlocking[] blockings = BlockingHelper.GetBlockings(document, false);

                for (int j = 0; j < blockings.Length; ++j)
                {
                    OblaLio.IBlocking blocking = blockings[j];
                    if (blocking != null)
                    {
                        int numShell = 0, numSwept = 0, numMap = 0;

                        // The helper receives the map, swept and shell counters by reference; the
                        // shell count is the one totalled as free blocks.
                        BlockingHelper.countBlockingVolumes(blocking, ref numMap, ref numSwept, ref numShell);

                        numFreeBlocks += numShell;
                        numSweptBlocks += numSwept;
                        numMappedBlocks += numMap;
                    }
                }
            }

            StatusQueue statusQueue = Session.Current.StatusQueue;

            if (free != numFreeBlocks)
            {
                // Each message puts the counted value first and the expected value second.
                string message = "<ValidationError>Free Blocks (" + numFreeBlocks + " != " + free + ")</ValidationError>";
                statusQueue.ReportStatus(message, StatusMessageType.Error);
                Console.WriteLine(message);
            }
            else
            {
                string message = "<ValidationStatus>Free Blocks (" + numFreeBlocks + ")</ValidationStatus>";
                statusQueue.ReportStatus(message, StatusMessageType.Progress);
                Console.WriteLine(message);
            }

            if (swept >= 0)
            {
                if (swept != numSweptBlocks)
                {
                    string message = "<ValidationError>Swept Blocks (" + numSweptBlocks + " != " + swept + ")</ValidationError>";
                    statusQueue.ReportStatus(message, StatusMessageType.Error);
                    Console.WriteLine(message);
                }
                else
                {
                    string message = "<ValidationStatus>Swept Blocks (" + numSweptBlocks + ")</ValidationStatus>";
                    statusQueue.ReportStatus(message, StatusMessageType.Progress);
                    Console.WriteLine(message);
                }
            }

            if (mapped != numMappedBlocks)
            {
                string message = "<ValidationError>Mapped Blocks (" + numMappedBlocks + " != " + mapped + ")</ValidationError>";
                statusQueue.ReportStatus(message, StatusMessageType.Error);
                Console.WriteLine(message);
            }
            else
            {
                string message = "<ValidationStatus>Mapped Blocks (" + numMappedBlocks + ")</ValidationStatus>";
                statusQueue.ReportStatus(message, StatusMessageType.Progress);
                Console.WriteLine(message);
            }
        }

        /// <summary>
        /// Finds the lowest element quality among hexa blockings whose GetPreMeshInfo returns true,
        /// and fails if it is below the threshold.
        /// </summary>
        public void ValidateMinQuality(double quality = 0.01)
        {
            Document document = (Document)((IHostWindow)Window.Unwrap("window", Window.ActiveWindow)).Document;
            // Starts at double.MaxValue, so when no blocking supplies a quality the value stays
            // there and the check passes.
            double minQuality = double.MaxValue;

            if (document != null)
            {
                OblaLio.IBlocking[] blockings = BlockingHelper.GetBlockings(document, false);

                for (int j = 0; j < blockings.Length; ++j)
                {
                    OblaLio.IBlocking blocking = blockings[j];
                    if (blocking != null)
                    {
                        IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                        // Blockings with no hexa blocking, or whose GetPreMeshInfo returns false,
                        // are ignored.
                        if (hexaBlocking != null && hexaBlocking.GetPreMeshInfo() && hexaBlocking.GetMinElementQuality() < minQuality)
                        {
                            minQuality = hexaBlocking.GetMinElementQuality();
                        }
                    }
                }
            }

            StatusQueue statusQueue = Session.Current.StatusQueue;

            // A value equal to the threshold passes; only a strictly lower value fails.
            if (minQuality < quality)
            {
                string message = "<ValidationError>Minimum Quality (" + minQuality + " < " + quality + ")</ValidationError>";
                statusQueue.ReportStatus(message, StatusMessageType.Error);
                Console.WriteLine(message);
            }
            else
            {
                // Only the passing message rounds to two decimals; the failing one prints the raw
                // values.
                string message = "<ValidationStatus>Minimum Quality (" + minQuality.ToString("0.00") + ")</ValidationStatus>";
                statusQueue.ReportStatus(message, StatusMessageType.Progress);
                Console.WriteLine(message);
            }
        }

        /// <summary>
        /// Sums mesh node counts over hexa blockings that have pre-mesh info and accepts a total
        /// within the fractional tolerance of count.
        /// </summary>
        public void ValidateNodes(int count, double tolerance = 0.05)
        {
            Document document = (Document)((IHostWindow)Window.Unwrap("window", Window.ActiveWindow)).Document;
            int numNodes = 0;

            if (document != null)
            {
                OblaLio.IBlocking[] blockings = BlockingHelper.GetBlockings(document, false);

                for (int j = 0; j < blockings.Length; ++j)
                {
                    OblaLio.IBlocking blocking = blockings[j];
                    if (blocking != null)
                    {
                        IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                        if (hexaBlocking != null && hexaBlocking.GetPreMeshInfo())
                        {
                            numNodes += hexaBlocking.GetNumMeshNodes();
                        }
                    }
                }
            }

            StatusQueue statusQueue = Session.Current.StatusQueue;

            // Tolerance is a fraction, not a percent: count 1000 with 0.05 gives a range of about
            // 950 to 1050, so 949 fails with "< 950.0" and 1051 fails with "> 1050.0".
            double min = count * (1.0 - tolerance);
            double max = count * (1.0 + tolerance);

            if (numNodes < min)
            {
                string message = "<ValidationError>Nodes (" + numNodes + " < " + min.ToString("0.0") + ")</ValidationError>";
                statusQueue.ReportStatus(message, StatusMessageType.Error);
                Console.WriteLine(message);
            }
            else if (numNodes > max)
            {
                string message = "<ValidationError>Nodes (" + numNodes + " > " + max.ToString("0.0") + ")</ValidationError>";
                statusQueue.ReportStatus(message, StatusMessageType.Error);
                Console.WriteLine(message);
            }
            else
            {
                string message = "<ValidationStatus>Nodes (" + numNodes + ")</ValidationStatus>";
                statusQueue.ReportStatus(message, StatusMessageType.Progress);
                Console.WriteLine(message);
            }
        }

        /// <summary>
        /// Same range check as ValidateNodes, applied to the summed element counts.
        /// </summary>
        public void ValidateElements(int count, double tolerance = 0.05)
        {
            Document document = (Document)((IHostWindow)Window.Unwrap("window", Window.ActiveWindow)).Document;
            int numElements = 0;

            if (document != null)
            {
                OblaLio.IBlocking[] blockings = BlockingHelper.GetBlockings(document, false);

                for (int j = 0; j < blockings.Length; ++j)
                {
                    OblaLio.IBlocking blocking = blockings[j];
                    if (blocking != null)
                    {
                        IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                        if (hexaBlocking != null && hexaBlocking.GetPreMeshInfo())
                        {
                            numElements += hexaBlocking.GetNumElements();
                        }
                    }
                }
            }

            StatusQueue statusQueue = Session.Current.StatusQueue;

            // With count 200 and tolerance 0.1 the range is about 180 to 220, so 179 and 221 both
            // fail.
            double min = count * (1.0 - tolerance);
            double max = count * (1.0 + tolerance);

            if (numElements < min)
            {
                string message = "<ValidationError>Elements (" + numElements + " < " + min.ToString("0.0") + ")</ValidationError>";
                statusQueue.ReportStatus(message, StatusMessageType.Error);
                Console.WriteLine(message);
            }
            else if (numElements > max)
            {
                string message = "<ValidationError>Elements (" + numElements + " > " + max.ToString("0.0") + ")</ValidationError>";
                statusQueue.ReportStatus(message, StatusMessageType.Error);
                Console.WriteLine(message);
            }
            else
            {
                string message = "<ValidationStatus>Elements (" + numElements + ")</ValidationStatus>";
                statusQueue.ReportStatus(message, StatusMessageType.Progress);
                Console.WriteLine(message);
            }
        }

        /// <summary>
        /// Does nothing unless the delayed-load incubator option is on; then it executes the
        /// Ami.Connect UI command, but only if that command is not already checked.
        /// </summary>
        private void InitializeDelayedLoadedMeshing()
        {
            if (!OblaLio.IncubatorOptions.MelmedexMeshingIntegrationDelayedLoad)
            {
                return;
            }
            if (!OblaLio.UICommands.UICommandManager.Instance.GetUICommand("Ami.Connect").Checked)
            {
                OblaLio.UICommands.UICommandManager.Instance.ExecuteUICommand("Ami.Connect");
            }
        }
    }
}
