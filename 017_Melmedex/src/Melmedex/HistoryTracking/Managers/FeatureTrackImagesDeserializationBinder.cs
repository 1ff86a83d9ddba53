using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Scripting;

namespace Melmedex.HistoryTracking.Managers
{
    /// <summary>
    /// Restricts reading a feature track's block images to the types SaveImages writes: the map from
    /// block view moniker to image bytes; any other type is refused.
    /// </summary>
    sealed class FeatureTrackImagesDeserializationBinder : SerializationBinder
    {
        static readonly Type[] ImageTypes =
        {
            typeof(Dictionary<IFeatureTrackBlockViewMoniker, byte[]>), typeof(KeyValuePair<IFeatureTrackBlockViewMoniker, byte[]>),
            EqualityComparer<IFeatureTrackBlockViewMoniker>.Default.GetType(), typeof(FeatureTrackBlockViewMoniker)
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            var type = Type.GetType(typeName + ", " + assemblyName);
            if (Array.IndexOf(ImageTypes, type) < 0)
                throw new SerializationException("Unexpected type in feature track images: " + typeName);
            return type;
        }
    }
}
