using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using OblaLio.Xml.Serialization;
using Xunit;

namespace OblaLio.Tests.Base
{
    [Collection("XmlFieldSerializer")]
    public class XmlFieldSerializerTests
    {
        [Serializable]
        public class SerializedPart
        {
            public string Name;
            public int Count;
            public double[] Sizes;
            public SerializedPart Child;
            [NonSerialized]
            public string Scratch;
        }

        [Serializable]
        public class NoDefaultConstructor
        {
            public int Value;
            public NoDefaultConstructor(int value) { Value = value; }
        }

        [Serializable]
        public class VersionedPart
        {
            public int Plain;
            [XmlIntroducedIn(BuildVersion.MajorReleaseVersions.Release12)]
            public int Added;
            [XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release13)]
            public int Dropped;
        }

        public class NotMarkedSerializable
        {
            public int Value;
        }

        [Fact]
        public void AnObjectWrittenToXmlIsReadBackWithItsFieldsAndChild()
        {
            var part = new SerializedPart {
                Name = "bracket", Count = 3, Sizes = new[] { 1.5, -2.25 },
                Child = new SerializedPart { Name = "pin", Count = 1 },
                Scratch = "not saved"
            };

            var text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text))
                new XmlFieldSerializer().Serialize(part, writer);

            var doc = new XmlDocument();
            doc.LoadXml(text.ToString());
            var read = new XmlFieldSerializer().CreateObject<SerializedPart>(doc.DocumentElement);

            Assert.Equal("bracket", read.Name);
            Assert.Equal(3, read.Count);
            Assert.Equal(new[] { 1.5, -2.25 }, read.Sizes);
            Assert.Equal("pin", read.Child.Name);
            Assert.Equal(1, read.Child.Count);
            Assert.Null(read.Child.Child);
            Assert.Null(read.Scratch);
        }

        [Fact]
        public void NumbersAreWrittenAndReadInvariantlyWhateverTheCurrentCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                var text = new StringWriter();
                using (XmlWriter writer = XmlWriter.Create(text))
                    new XmlFieldSerializer().Serialize(new SerializedPart { Sizes = new[] { 1.5 } }, writer);
                Assert.Contains("<Sizes>1.5</Sizes>", text.ToString());

                var doc = new XmlDocument();
                doc.LoadXml(text.ToString());
                Assert.Equal(new[] { 1.5 }, new XmlFieldSerializer().CreateObject<SerializedPart>(doc.DocumentElement).Sizes);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void OnlyFieldsMarkedWithAVersionCarryItInTheirElement()
        {
            var text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text))
                new XmlFieldSerializer().Serialize(new VersionedPart { Plain = 1, Added = 2, Dropped = 3 }, writer);
            var doc = new XmlDocument();
            doc.LoadXml(text.ToString());

            XmlElement plain = doc.DocumentElement["Plain"], added = doc.DocumentElement["Added"], dropped = doc.DocumentElement["Dropped"];
            Assert.Equal(0, plain.Attributes.Count);
            Assert.Equal(((int)BuildVersion.MajorReleaseVersions.Release12).ToString(), added.GetAttribute("version"));
            Assert.False(added.HasAttribute("obsolete"));
            Assert.Equal(((int)BuildVersion.MajorReleaseVersions.Release13).ToString(), dropped.GetAttribute("obsolete"));
            Assert.False(dropped.HasAttribute("version"));
            Assert.Equal("3", dropped.InnerText);
        }

        [Fact]
        public void OnlySerializableTypesWithAParameterlessConstructorAreAccepted()
        {
            string error;
            Assert.True(XmlFieldSerializer.CheckSerializableType(typeof(SerializedPart), out error));
            Assert.Equal(string.Empty, error);

            Assert.False(XmlFieldSerializer.CheckSerializableType(typeof(NotMarkedSerializable), out error));
            Assert.Contains(typeof(NotMarkedSerializable).FullName, error);

            Assert.False(XmlFieldSerializer.CheckSerializableType(typeof(NoDefaultConstructor), out error));
            Assert.Contains(typeof(NoDefaultConstructor).FullName, error);

            Assert.False(XmlFieldSerializer.CheckSerializableObject(null, out error));
        }

        [Fact]
        public void AnUnknownParameterValueReadFromANewerFileKeepsItsUnknownDataWhenCloned()
        {
            var text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text))
                new XmlFieldSerializer().Serialize(new UnknownFlexibleParameterValue(), writer);
            var doc = new XmlDocument();
            doc.LoadXml(text.ToString());
            doc.DocumentElement.AppendChild(doc.CreateElement("NewerField")).InnerText = "7";
            var read = new XmlFieldSerializer().CreateObject<UnknownFlexibleParameterValue>(doc.DocumentElement);
            Assert.True(read.HasXmlUnknownData, text.ToString());

            var clone = (UnknownFlexibleParameterValue)read.Clone();

            Assert.True(clone.HasXmlUnknownData);
        }
    }
}
