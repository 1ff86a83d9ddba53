using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Body mesh settings saved through ISerializable and read back through their proxy keep their
    /// protected edges (AnalysisMeshBodySettingsDef).
    /// </summary>
    public class AnalysisMeshBodySettingsSaveTests
    {
        static readonly Guid Version = new Guid("6d1f0a93-2c47-4e8b-9a35-71b0e4c2d856");

        [Fact]
        public void ProtectedEdgesComeBackAfterSaveAndLoad()
        {
            Type type = typeof(AnalysisMeshBodySettingsDef);
            var saved = (AnalysisMeshBodySettingsDef)FormatterServices.GetUninitializedObject(type);
            SheetMetalDefinitionsAndSkewLinesTests.SetField(saved, "objectParameterMap", new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>());
            SheetMetalDefinitionsAndSkewLinesTests.SetField(saved, "bodies", new Set<IMoniker<INominalBody>>());
            SheetMetalDefinitionsAndSkewLinesTests.SetField(saved, "defaultsMap", new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>());
            SheetMetalDefinitionsAndSkewLinesTests.SetField(saved, "propertyModifiedMap", new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>());
            SheetMetalDefinitionsAndSkewLinesTests.SetField(saved, "sweepSourceFaces", new Set<IMoniker<INominalFace>>());
            SheetMetalDefinitionsAndSkewLinesTests.SetField(saved, "suppressedEdges", new Set<IMoniker<INominalEdge>>());
            var edge = new BasicMoniker<INominalEdge>(new PersistentId(Version, 7));
            SheetMetalDefinitionsAndSkewLinesTests.SetField(saved, "protectedEdges", new Set<IMoniker<INominalEdge>> { edge });
            var info = new SerializationInfo(type, new FormatterConverter());

            saved.GetObjectData(info, new StreamingContext());
            var proxy = (IDeserializationProxy)Activator.CreateInstance(
                type.Assembly.GetType("OblaLio.Serialization.AnalysisMeshBodySettingsDef_v1", true), true);
            proxy.Deserialize(info, new StreamingContext());
            var loaded = (AnalysisMeshBodySettingsDef)FormatterServices.GetUninitializedObject(type);
            proxy.SetObjectData(loaded);

            Assert.Equal(new IMoniker<INominalEdge>[] { edge }, loaded.ProtectedEdges);
        }
    }
}
