/*
 * Proxy for reading a saved NamedViewDef. Deserialize fills each field from the entry with the
 * same name, GetRealObject turns the fields into one NamedViewDef, and SetObjectData passes the
 * proxy to an existing definition instead.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System.Runtime.Serialization;
using System.Drawing;

namespace OblaLio.Serialization
{
    class NamedViewDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Cache for the definition made by the first GetRealObject call; later calls return this
        /// same instance.
        /// </summary>
        NamedViewDef def = null;

        //Version 148 data
        internal string name = null;
        internal bool isCustom;
        internal Matrix matrix = null;
        internal int shortcut = 0;
        internal bool autoscale = false;
        internal Pair<string, int?>[] layerNamesList = null;
        internal bool[] layerVisibilityList = null;
        internal Color[] layerColorList = null;
        internal LineStyleId[] layerLinestyleList = null;
        internal LineWeight[] layerLineweightList = null;
        /// <summary>
        /// Jagged array holding one array of instance monikers per path.
        /// </summary>
        internal IMoniker<IInstance>[][] paths;
        internal ObjectId[] masterIds = null;
        /// <summary>
        /// Jagged array of attribute objects with no element type fixed at compile time.
        /// </summary>
        internal object[][] attributes = null;

        //Version 150 data
        internal ExtensibleEnum<RestoreVisibilityBehavior>? restoreBehavior = null;
        internal bool? storeEntityVisibility = null;

        internal int createdInVersion;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {

            // createdInVersion is read before every other entry; this proxy only stores it and
            // does not use it itself.
            GetValue(info, "createdInVersion", out this.createdInVersion);

            GetValue(info, "name", out this.name);
            GetValue(info, "matrix", out this.matrix);
            GetValue(info, "isCustom", out this.isCustom);
            GetValue(info, "shortcut", out this.shortcut);
            GetValue(info, "autoscale", out this.autoscale);
            // Read between autoscale and the layer lists, unlike the field order; entries are
            // looked up by name, so this order sets only the read sequence.
            GetValue(info, "restoreBehavior", out this.restoreBehavior);
            GetValue(info, "layerNamesList", out this.layerNamesList);
            GetValue(info, "layerVisibilityList", out this.layerVisibilityList);
            GetValue(info, "layerColorList", out this.layerColorList);
            GetValue(info, "layerLinestyleList", out this.layerLinestyleList);
            GetValue(info, "layerLineweightList", out this.layerLineweightList);
            GetValue(info, "paths", out this.paths);
            GetValue(info, "masterIds", out this.masterIds);
            GetValue(info, "attributes", out this.attributes);
            GetValue(info, "storeEntityVisibility", out this.storeEntityVisibility);
        }

        /// <summary>
        /// Sets this object.
        /// </summary>
        /// <param name="obj"></param>
        public void SetObjectData(object obj)
        {
            ((NamedViewDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Gets the real object.
        /// </summary>
        /// <returns></returns>
        public object GetRealObject()
        {
            // The definition is built only once; a second call returns the cached instance instead
            // of a new NamedViewDef.
            if (def == null)
                def = new NamedViewDef(this);
            return def;
        }
    }
}
