namespace OblaLio
{
    using System;
    using OblaLio.Serialization;
    using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
    using StreamingContext = System.Runtime.Serialization.StreamingContext;

    [Serializable]
    [Lightweight]
    /// <summary>
    /// The MaterialDef is a container for a material name, its density, and a material property list. The
    /// material properties directly describe the physical performance of the material
    /// </summary>
    public class MaterialDef : Definition, IMaterialDef
    {
        private string name; //The Name of the material
        private double density; // The Density of the material
        private MaterialProperties materialProperties = new MaterialProperties(); // The list of properties that describe the performance of the material
        private bool isFluid; // Denotes whether the material is a fluid
        private MaterialGaugeTable materialGaugeTable = new MaterialGaugeTable();

        public MaterialDef(IDocumentSettingsDef parent, string name, double density, MaterialProperties properties)
            : base(parent)
        {
            this.name = name;
            this.density = density;
            // A null list keeps the empty list created at the field, so materialProperties is
            // never null after construction.
            if (properties != null)
            {
                materialProperties = properties;
            }
        }

        protected MaterialDef(MaterialDef other)
            : base(other)
        {
            name = other.name;
            density = other.density;
            // The property list is cloned so the copy and the source never share one list. Editing
            // one does not change the other.
            materialProperties = other.materialProperties.Clone();
            isFluid = other.isFluid;
            materialGaugeTable = other.materialGaugeTable;
        }

        // Merge in the material if the document does not already have a material with that name.
        protected internal override bool ShouldMerge(IDocument newDoc)
        {
            // A material is merged into another document only when no material with the same name
            // exists there. A document without settings also yields null, so the merge goes ahead.
            return MaterialDef.GetMaterial(newDoc, name) == null;
        }

        /// <summary>
        /// Get an existing material from the document with the same name or null if it is not there
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static IMaterialDef GetMaterial(IDocument doc, string name)
        {
            IDocumentSettingsDef documentSettingsDef = DocumentSettings.GetDocumentSettingsDef(doc);

            if (documentSettingsDef == null)
            {
                return null;
            }

            // The first child whose name matches with == is returned. This is an ordinal,
            // case-sensitive match, and later duplicates are never reached.
            foreach (IMaterialDef currentMaterialDef in documentSettingsDef.GetChildren<IMaterialDef>())
            {
                if (currentMaterialDef.Name == name)
                {
                    return currentMaterialDef;
                }
            }

            return null;
        }

        /// <summary>
        /// Get the evaluation of the material in the given context
        /// </summary>
        /// <returns></returns>
        public IMaterial GetEvaluation(IEvalContext context)
        {
            // This cast holds because CreateEvaluation always returns a BodyMaterial.
            return (IMaterial)base.GetEvaluation(context);
        }

        /// <summary>
        /// Create a definition evalution that represents the material. The evaluation returned is an IMaterial.
        /// </summary>
        /// <param name="context">The context in which the evaluation will be perfromed</param>
        /// <returns>The IMaterial that is the evaluation</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // CreateEvaluation is sealed and always builds a BodyMaterial, which is what lets
            // GetEvaluation cast the base result to IMaterial.
            return new BodyMaterial(context, this);
        }

        /// <summary>
        /// Create a new material that has the same information as this.
        /// </summary>
        /// <returns>A new material with the same parameters as this</returns>
        public sealed override IDefinition Clone()
        {
            return new MaterialDef(this);
        }

        /// <summary>
        /// Fields keep their initial values here until SetObjectData fills them from the loaded
        /// MaterialDef_v1 data.
        /// </summary>
        protected internal MaterialDef(IDeserializationProxy proxy)
            : base(proxy)
        { }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("name", name);
            info.AddValue("density", density);
            // The property list is saved as a PropertyListProxy holding a plain array, and
            // SetObjectData turns it back into a MaterialProperties with ConvertFromProxy.
            info.AddValue("materialProperties", new PropertyListProxy(materialProperties));
            info.AddValue("isFluid", isFluid);
            info.AddValue("materialGaugeTable", materialGaugeTable);
            // Loading is routed through MaterialDef_v1 and SetObjectData, so any field added to
            // this save list must also be read back there under the same key.
            DeserializationProxy.SetType(info, typeof(MaterialDef_v1));
        }

        internal void SetObjectData(MaterialDef_v1 data)
        {
            name = data.name;
            density = data.density;
            materialProperties = data.materialProperties.ConvertFromProxy();
            isFluid = data.isFluid;
            materialGaugeTable = data.materialGaugeTable;
        }

        /// <summary>
        /// When true, the material is a fluid
        /// </summary>
        public bool IsFluid
        {
            get { return isFluid; }
            set
            {
                if (value == isFluid)
                {
                    return;
                }

                // Backup runs before the field changes so undo can restore the old value. Setting
                // an equal value returns early and records nothing.
                Backup();
                isFluid = value;
            }
        }

        /// <summary>
        /// The readable name of the material
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (!name.Equals(value))
                {
                    Backup();
                    name = value;
                }
            }
        }

        /// <summary>
        /// The Density of the material.
        /// </summary>
        public double Density
        {
            get { return density; }
            set
            {
                if (density != value)
                {
                    Backup();
                    density = value;
                }
            }
        }

        /// <summary>
        /// A list of properties that describe the performance and behavior of a material
        /// </summary>
        public MaterialProperties MaterialProperties
        {
            get { return materialProperties; }
            set
            {
                // A list that equals the current one is not recorded for undo. A different list
                // replaces the reference and is not copied.
                if (!materialProperties.Equals(value))
                {
                    Backup();
                    materialProperties = value;
                }
            }
        }

        /// <summary>
        /// Extra data about the thickness of the material
        /// </summary>
        public MaterialGaugeTable MaterialGaugeTable
        {
            get { return materialGaugeTable; }
            set
            {
                if (materialGaugeTable == null && materialGaugeTable == value)
                {
                    return;
                }

                // An equal table returns without a Backup, so no undo step is added.
                if (materialGaugeTable != null && materialGaugeTable.Equals(value))
                {
                    return;
                }

                Backup();
                materialGaugeTable = value;
            }
        }
    }

    [Serializable]
    public class PropertyListProxy
    {
        private MaterialProperty[] propertyArray;

        public PropertyListProxy()
        {
            // Starting with an empty array means ConvertFromProxy gives an empty list when no data
            // was loaded.
            propertyArray = new MaterialProperty[0];
        }

        public PropertyListProxy(MaterialProperties properties)
        {
            // The array is taken from ListCopy, so later edits to the material's list do not
            // change what is being saved.
            propertyArray = properties.ListCopy.ToArray();
        }

        public MaterialProperties ConvertFromProxy()
        {
            return new MaterialProperties(propertyArray);
        }
    }
}
