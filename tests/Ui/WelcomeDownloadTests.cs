using System;
using System.Reflection;
using OblaLio.IoC;
using Unity;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A welcome-screen file that is not on this machine is fetched from the welcome data's address (WelcomeForm).
    /// </summary>
    public class WelcomeDownloadTests
    {
        [Fact]
        public void AWelcomeFileMissingHereIsFetchedOverHttps()
        {
            ContainerRepository.RootContainer.RegisterInstance<ICommandLineArgumentProvider>(new ProgramStartTests.NoArguments());
            AddIns.AddInLoaderTests.StartAsTheProgramDoes();
            var formType = typeof(RuntimeHelper).Assembly.GetType("OblaLio.WelcomeForm");
            var openType = formType.GetNestedType("OpenType", BindingFlags.NonPublic);
            using (var form = (IDisposable)Activator.CreateInstance(formType))
            {
                var opener = formType.GetMethod("CreateFileOpener", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new[] { "Tutorials/NotHere.scdoc", Enum.Parse(openType, "External") });
                var serverUrl = (string)opener.GetType().GetProperty("ServerUrl").GetValue(opener);

                Assert.StartsWith("https://", serverUrl);
                Assert.EndsWith("/Tutorials/NotHere.scdoc", serverUrl);
            }
        }
    }
}
