using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

namespace OblaLio.Tests.Ui
{
    // Inside the namespace, so that they win over the types of the same names in namespace OblaLio.
    using Frame = OblaLio.Api.V23.Geometry.Frame;
    using PointUV = OblaLio.Api.V23.Geometry.PointUV;
    using SectionProperties = OblaLio.Api.V23.SectionProperties;

    /// <summary>
    /// The SyreNor add-in (037, with 110's XmlHelper) writes the
    /// beam XML of a section whose name holds a brace; the registration window (IxdaNo, 118) keeps the server's
    /// error on the country when the same country is set again; the Converter (113) can save its settings over a
    /// settings file it could not read. The tests reference neither the add-in nor IxdaNo, so both are loaded
    /// from their build output beside theirs.
    /// </summary>
    public class BeamXmlRegistrationAndConverterSettingsTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static readonly Assembly SyreNor = Assembly.LoadFrom(BuildOutput("037_SyreNor", "SyreNor.dll"));

        /// <summary>A file of a project's build output: &lt;repository&gt;/&lt;project&gt;/bin/&lt;configuration&gt;/&lt;framework&gt;/, as the tests' own.</summary>
        static string BuildOutput(string project, string file)
        {
            var framework = new DirectoryInfo(Path.GetDirectoryName(typeof(BeamXmlRegistrationAndConverterSettingsTests).Assembly.Location));
            var configuration = framework.Parent;
            var repository = configuration.Parent.Parent.Parent;
            return Path.Combine(repository.FullName, project, "bin", configuration.Name, framework.Name, file);
        }

        static object Call(string type, string method, params object[] args)
        {
            return SyreNor.GetType(type, true).GetMethod(method, Private | BindingFlags.Public).Invoke(null, args);
        }

        [Fact]
        public void ABeamWhoseSectionNameHoldsABraceGetsItsXml()
        {
            // An I section of the add-in's own recognition, named as its user named it, as TransferCrossSection joins it.
            object section = Activator.CreateInstance(SyreNor.GetType("SyreNor.Utilities.ISection", true), Private, null,
                new object[] { 0, PointUV.Origin, 0.1, 0.1, 0.2, 0.01, 0.01, 0.005 }, null);
            var properties = new SectionProperties(0.003, 1e-5, 2e-5, 0, 0, 0, PointUV.Origin, PointUV.Origin);
            const string xmlHelper = "SyreNor.Utilities.XmlHelper";
            var sectionXml = (string)Call(xmlHelper, "GetSectionXml", 7u);
            var definitionXml = (string)Call(xmlHelper, "GetSectionDefinitionXml", 7u, "Rail {north}", section, properties);

            var beamXml = (string)Call(xmlHelper, "GetBeamXml", sectionXml, "<OFFSET type=\"CENT\"/>", definitionXml, Frame.World);

            Assert.StartsWith("<AGP_WIRE_ATTR>" + sectionXml + "<OFFSET type=\"CENT\"/>" + definitionXml + "<ORIGIN Ox=\"0\"", beamXml);
            Assert.Contains("name=\"Rail {north}\"", beamXml);
            Assert.EndsWith("</AGP_WIRE_ATTR>", beamXml);
        }

        [Fact]
        public void AServerErrorOnTheCountryStaysWhenTheSameCountryIsSetAgain()
        {
            // The registration window's view model (118), over the web-service client (132), as the window binds it.
            Assembly ixdaNo = Assembly.LoadFrom(BuildOutput("118_IxdaNo", "IxdaNo.dll"));
            Assembly garsaVo = Assembly.LoadFrom(BuildOutput("118_IxdaNo", "GarsaVo.dll"));
            Type registerViewModel = ixdaNo.GetType("IxdaNo.ViewModels.RegisterViewModel", true);
            object viewModel = Activator.CreateInstance(registerViewModel,
                Fake.Of(ixdaNo.GetType("IxdaNo.Resources.IResourceMapper", true), (m, args) => null),
                Fake.Of(garsaVo.GetType("GarsaVo.IApiClient", true), (m, args) => null),
                Fake.Of(garsaVo.GetType("GarsaVo.IRegistryClient", true), (m, args) => null));
            PropertyInfo country = registerViewModel.GetProperty("Country");
            PropertyInfo countryError = registerViewModel.GetProperty("CountryError");
            country.SetValue(viewModel, new KeyValuePair<string, string>("DE", "Germany"));
            // The window puts the server's message for "countryOfResidence" there.
            countryError.SetValue(viewModel, "Registration is not offered in this country.");

            country.SetValue(viewModel, new KeyValuePair<string, string>("DE", "Germany"));

            Assert.Equal("Registration is not offered in this country.", countryError.GetValue(viewModel));
        }

        [Fact]
        public void SettingsThatDoNotReadCanBeSavedOver()
        {
            // A settings file left half written, as the Converter finds it in its settings location.
            string file = Path.Combine(ProgramRunner.NewFolder(), "OblaLioConversionSettings.xml");
            File.WriteAllText(file, "<?xml version=\"1.0\"?>\n<ConversionProperties><Timeout>60</Tim");
            Assert.Throws<InvalidOperationException>(() => ConversionProperties.Deserialize(file));

            ConversionProperties.Serialize(file, new ConversionProperties { OutputFormat = "scdoc", Timeout = 60, NumThreads = 1 });

            Assert.Equal(60, ConversionProperties.Deserialize(file).Timeout);
        }
    }
}
