using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Display;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// The stored form of an add-in's custom object in a document: its custom type, the add-in's
    /// fields, its selection order, design tree images and layer. Saved with the document unless
    /// it was made not to persist. The rendering and the states the API's wrappers compare are
    /// kept for the session only.
    /// </summary>
    [Serializable]
    public class CustomObjectDef : LayeredDefinition, ISerializable, ICustomObjectDef, IHasLayerDef, IOverrideDefinitionSerialization
    {
        private string type;
        private IDictionary<string, object> fields = new Dictionary<string, object>();
        private CustomObjectSelectionOrder selectionOrder;
        private int imageWhenVisible;
        private int imageWhenHidden;
        private bool? isLocked;
        private bool isSerialized = true;

        [NonSerialized]
        internal SceneGraph rendering;
        [NonSerialized]
        internal IUpdateState state;
        [NonSerialized]
        internal Dictionary<string, IDictionary<string, object>> valueFields = new Dictionary<string, IDictionary<string, object>>();
        [NonSerialized]
        internal Dictionary<string, IUpdateState> valueStates = new Dictionary<string, IUpdateState>();

        public CustomObjectDef(IDefinition parent, string type, bool isSerialized)
            : base(parent)
        {
            this.type = type;
            this.isSerialized = isSerialized;
        }

        protected CustomObjectDef(CustomObjectDef other)
            : base(other)
        {
            type = other.type;
            fields = new Dictionary<string, object>(other.fields);
            selectionOrder = other.selectionOrder;
            imageWhenVisible = other.imageWhenVisible;
            imageWhenHidden = other.imageWhenHidden;
            isLocked = other.isLocked;
            isSerialized = other.isSerialized;
            rendering = other.rendering;
            state = other.state;
            valueFields = new Dictionary<string, IDictionary<string, object>>(other.valueFields);
            valueStates = new Dictionary<string, IUpdateState>(other.valueStates);
        }

        public string Type
        {
            get { return type; }
        }

        /// <summary>
        /// False for an object made not to persist: it is left out when the document is saved.
        /// </summary>
        public bool IsSerialized
        {
            get { return isSerialized; }
        }

        public IDictionary<string, object> Fields
        {
            get { return fields; }
            set
            {
                Backup();
                fields = value == null ? new Dictionary<string, object>() : new Dictionary<string, object>(value);
            }
        }

        public CustomObjectSelectionOrder SelectionOrder
        {
            get { return selectionOrder; }
            set
            {
                if (value == selectionOrder)
                    return;
                Backup();
                selectionOrder = value;
            }
        }

        public int ImageWhenVisible
        {
            get { return imageWhenVisible; }
            set
            {
                if (value == imageWhenVisible)
                    return;
                Backup();
                imageWhenVisible = value;
            }
        }

        public int ImageWhenHidden
        {
            get { return imageWhenHidden; }
            set
            {
                if (value == imageWhenHidden)
                    return;
                Backup();
                imageWhenHidden = value;
            }
        }

        public bool? IsLocked
        {
            get { return isLocked; }
            set
            {
                if (value == isLocked)
                    return;
                Backup();
                isLocked = value;
            }
        }

        /// <summary>
        /// Line style and line weight are not kept for a custom object: reads give none and writes
        /// are dropped.
        /// </summary>
        LineStyleId IHasLayerDef.LineStyleId { get { return null; } set { } }

        LineWeight IHasLayerDef.LineWeight { get { return LineWeight.None; } set { } }

        ObjectId IHasLayerDef.LayerId { get { return LayerId; } set { LayerId = value; } }

        public ICustomObject GetEvaluation(IEvalContext context)
        {
            return (ICustomObject)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CustomObject.DocumentObject(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new CustomObjectDef(this);
        }

        #region Serialization

        protected internal CustomObjectDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// The fields are written as two arrays, names and values, in the same order.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("type", type);
            info.AddValue("fieldNames", new List<string>(fields.Keys).ToArray());
            info.AddValue("fieldValues", new List<object>(fields.Values).ToArray());
            info.AddValue("selectionOrder", selectionOrder);
            info.AddValue("imageWhenVisible", imageWhenVisible);
            info.AddValue("imageWhenHidden", imageWhenHidden);
            info.AddValue("isLocked", isLocked);
            DeserializationProxy.SetType(info, typeof(CustomObjectDef_v1));
        }

        internal void SetObjectData(CustomObjectDef_v1 data)
        {
            type = data.type;
            fields = new Dictionary<string, object>();
            if (data.fieldNames != null)
                for (int i = 0; i < data.fieldNames.Length; i++)
                    fields[data.fieldNames[i]] = data.fieldValues[i];
            selectionOrder = data.selectionOrder;
            imageWhenVisible = data.imageWhenVisible;
            imageWhenHidden = data.imageWhenHidden;
            isLocked = data.isLocked;
            isSerialized = true;
            valueFields = new Dictionary<string, IDictionary<string, object>>();
            valueStates = new Dictionary<string, IUpdateState>();
        }

        #endregion
    }
}
