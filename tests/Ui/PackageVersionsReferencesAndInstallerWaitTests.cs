using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using OblaLio.Updater;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A document package opened again for editing, new version names
    /// during one save, a reference whose target cannot be decoded, and the updater's wait for an installer.
    /// </summary>
    public class PackageVersionsReferencesAndInstallerWaitTests
    {
        static void WriteDocument(IDocPackage package, string text)
        {
            var storage = package.GetPart(DocPackagePartId.MainDocument).GetStorage("document.xml", true);
            using (var writer = new StreamWriter(storage.Open(FileMode.Create, FileAccess.Write)))
                writer.Write(text);
        }

        static string ReadDocument(IDocPackage package)
        {
            var storage = package.GetPart(DocPackagePartId.MainDocument).GetStorage(null, false);
            using (var reader = new StreamReader(storage.Open(FileMode.Open, FileAccess.Read)))
                return reader.ReadToEnd();
        }

        [Fact]
        public void AnExistingPackageOpensForEditingWithItsContent()
        {
            var folder = ProgramRunner.NewFolder();
            var path = Path.Combine(folder, "Part.scdoc");
            using (var package = FilePackageDatabase.Instance.OpenPackage(path, FileMode.Create, FileAccess.ReadWrite))
            {
                WriteDocument(package, "<document/>");
                FilePackageDatabase.CompletePackage(package);
            }

            using (var package = FilePackageDatabase.Instance.OpenPackage(path, FileMode.Open, FileAccess.ReadWrite))
            {
                Assert.NotNull(package);
                Assert.Equal("<document/>", ReadDocument(package));
            }
            Assert.Equal(new[] { path }, Directory.GetFiles(folder));
        }

        [Fact]
        public void EachComponentSavedAsANewVersionGetsItsOwnName()
        {
            var path = Path.Combine(ProgramRunner.NewFolder(), "Part.scdoc");
            // As SaveDocumentWorker records the versions it has made during one save.
            var created = new List<string>();
            for (int i = 0; i < 3; i++)
                created.Add(Path.GetFileName(FilePackageDatabase.Instance.CreateVersion(path, created)));

            Assert.Equal(new[] { "Part.2.scdoc", "Part.3.scdoc", "Part.4.scdoc" }, created);
        }

        [Fact]
        public void AReferenceWhoseTargetCannotBeDecodedFailsOnEveryRead()
        {
            var path = Path.Combine(ProgramRunner.NewFolder(), "Assembly.scdoc");
            using (var raw = Package.Open(path, FileMode.Create))
                raw.CreateRelationship(new Uri("file:///parts/Other.scdoc#not-an-id,x", UriKind.Absolute), TargetMode.External, "http://example/reference");

            using (var package = FilePackageDatabase.Instance.OpenPackage(path, FileMode.Open, FileAccess.Read))
            {
                var reference = package.Relationships.Single();
                Assert.ThrowsAny<FormatException>(() => reference.DocumentId);
                Assert.ThrowsAny<FormatException>(() => reference.DocumentId);
            }
        }

        [Fact]
        public void TheInstallerWaitDoesNotReportARunningProcessAsFinished()
        {
            using (var process = Process.Start(new ProcessStartInfo("sleep", "3") { UseShellExecute = false }))
            {
                var finished = new Update().WaitForProcessTreeExit(process, 0);
                var exited = process.HasExited;
                process.WaitForExit();

                Assert.False(finished && !exited, "reported finished while the installer still runs");
            }
        }
    }
}
