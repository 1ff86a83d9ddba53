using System.Collections.Generic;
using System.IO;
using Xunit;

namespace OblaLio.Tests.Programs
{
    public class ConverterTests
    {
        [Fact]
        public void AnInputFileThatIsNotThereIsToldAndTheConverterEnds()
        {
            var root = ProgramRunner.NewFolder();
            var missing = Path.Combine(root, "missing.prt");

            var output = ProgramProcess.Run("Converter.exe", "/inputfile=" + missing);

            Assert.Contains("Cannot find the file " + missing + ".", output);
            Assert.Contains("Conversion aborted - there are no files to convert!", output);
            Assert.False(Directory.Exists(Path.Combine(root, "Converted")));
        }

        [Fact]
        public void AFileOblaLioConvertsIsConvertedAndOneItCrashesOnGoesToTheFailures()
        {
            // An OblaLio that reports the last file of its command line, and writes its converted file unless
            // the file's name starts with "crash", where it exits with an error first.
            var root = ProgramRunner.NewFolder();
            var oblaLio = Path.Combine(root, "oblalio", "OblaLio.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(oblaLio));
            File.WriteAllText(oblaLio, "#!/bin/sh\nfor f in \"$@\"; do :; done\nn=$(basename \"$f\")\necho \"Status1:1:$n\"\n" +
                "case \"$n\" in crash*) exit 3;; esac\necho data > \"$(dirname \"$f\")/Converted/${n%.*}.scdoc\"\necho \"Status2:1:$n\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + oblaLio + "\"").WaitForExit();
            var settings = Path.Combine(root, "settings");
            Directory.CreateDirectory(settings);
            var failures = Path.Combine(root, "failures");
            ConversionProperties.Serialize(Path.Combine(settings, "OblaLioConversionSettings.xml"), new ConversionProperties
            {
                OblaLioLocation = Path.GetDirectoryName(oblaLio), OutputFormat = "scdoc", Timeout = 60, NumThreads = 1,
                SeparateOblaLioPerDesign = true, FailuresDirectory = failures, SettingsLocation = settings,
            });
            var input = Path.Combine(root, "input");
            Directory.CreateDirectory(input);
            File.WriteAllText(Path.Combine(input, "good.prt"), "part");
            File.WriteAllText(Path.Combine(input, "crash.prt"), "part");
            var environment = new Dictionary<string, string> { ["USERPROFILE"] = settings };

            var good = ProgramProcess.RunWith(environment, "Converter.exe", "/inputfile=" + Path.Combine(input, "good.prt"));
            var crash = ProgramProcess.RunWith(environment, "Converter.exe", "/inputfile=" + Path.Combine(input, "crash.prt"));

            Assert.Contains("good.prt was converted.", good);
            Assert.Contains("1 files converted, 0 failed.", good);
            Assert.True(File.Exists(Path.Combine(input, "Converted", "good.scdoc")));
            Assert.False(File.Exists(Path.Combine(failures, "good.prt")));
            Assert.Contains("OblaLio crashed while converting crash.prt.", crash);
            Assert.Contains("0 files converted, 1 failed.", crash);
            Assert.True(File.Exists(Path.Combine(failures, "crash.prt")));
        }
    }
}
