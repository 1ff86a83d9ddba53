using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace OblaLio.Tests.Document
{
    public class FilePackageTests
    {
        [Fact]
        public void AWrittenPackageIsCommittedToItsPathAndReadsBackItsPartsAndVersions()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var path = Path.Combine(folder, "Part.scdoc");
                var first = Guid.NewGuid();
                var second = Guid.NewGuid();
                using (var package = FilePackageDatabase.Instance.OpenPackage(path, FileMode.Create, FileAccess.ReadWrite))
                {
                    var storage = package.GetPart(DocPackagePartId.MainDocument).GetStorage("document.xml", true);
                    using (var writer = new StreamWriter(storage.Open(FileMode.Create, FileAccess.Write)))
                        writer.Write("<document/>");
                    using (var writer = new StreamWriter(package.GetPart(DocPackagePartId.AppProperties).GetStorage(null, true).Open(FileMode.Create, FileAccess.Write)))
                        writer.Write("<properties/>");
                    package.SetVersionAndReleaseHistory(
                        new List<DocumentVersion> { new DocumentVersion(first, Guid.Empty), new DocumentVersion(second, first) },
                        new Dictionary<Guid, int> { { second, 7 } });
                    Assert.False(File.Exists(path));
                    FilePackageDatabase.CompletePackage(package);
                }
                Assert.Equal(new[] { path }, Directory.GetFiles(folder));

                using (var package = FilePackageDatabase.Instance.OpenPackage(path, FileMode.Open, FileAccess.Read))
                {
                    var storage = package.GetPart(DocPackagePartId.MainDocument).GetStorage(null, false);
                    using (var reader = new StreamReader(storage.Open(FileMode.Open, FileAccess.Read)))
                        Assert.Equal("<document/>", reader.ReadToEnd());
                    using (var reader = new StreamReader(package.GetPart(DocPackagePartId.AppProperties).GetStorage(null, false).Open(FileMode.Open, FileAccess.Read)))
                        Assert.Equal("<properties/>", reader.ReadToEnd());
                    Assert.Equal(first, package.DocumentId);
                    Assert.Equal(second, package.DocumentVersion);
                    IList<DocumentVersion> history;
                    IDictionary<Guid, int> releases, original;
                    package.GetVersionAndReleaseHistory(out history, out releases, out original);
                    Assert.Equal(first, history[1].PreviousVersion);
                    Assert.Equal(7, releases[second]);
                    Assert.False(releases.ContainsKey(first));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
