/*
 * Serializable definition of a named script parameter: a stored selection definition that also
 * holds a name and a unit type. The name must be unique among the named parameters under the same
 * table, and both fields go through Backup before they change. Clone and the copy constructor
 * carry both fields over, and serialization writes them under "name" and "unitType" for
 * NamedScriptParameterDef_v1 to read back through SetObjectData. Evaluations created from it are
 * NamedScriptParameter instances.
 */
namespace OblaLio
{
    [System.SerializableAttribute()]
    public class NamedScriptParameterDef : OblaLio.StoredSelectionDef, OblaLio.INamedScriptParameterDef, OblaLio.IStoredSelectionDef, OblaLio.IHasName, OblaLio.IDefinition, System.ICloneable, System.Runtime.Serialization.ISerializable
    {
        public NamedScriptParameterDef(OblaLio.IStoredSelectionTableDef parent, System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<OblaLio.UserInterface.SelectionBucket, System.Collections.Generic.ICollection<OblaLio.IMoniker<OblaLio.IEvaluation>>>> selections, string name) :
                base(parent, selections)
        {
            this.name = name;
        }

        /// <summary>
        /// Copy constructor used by Clone; it copies the name and the unit type on top of what the
        /// base copies.
        /// </summary>
        protected NamedScriptParameterDef(OblaLio.NamedScriptParameterDef other) :
                base(other)
        {
            name = other.name;
            unitType = other.unitType;
        }

        /// <summary>
        /// Casts the base evaluation to INamedScriptParameter, which holds because CreateEvaluation
        /// below always returns a NamedScriptParameter.
        /// </summary>
        public OblaLio.INamedScriptParameter GetEvaluation(OblaLio.IEvalContext context)
        {
            return ((OblaLio.INamedScriptParameter)(base.GetEvaluation(context)));
        }

        public override OblaLio.IEvaluation CreateEvaluation(OblaLio.IEvalContext context)
        {
            return new OblaLio.NamedScriptParameter(context, this);
        }

        public override OblaLio.IDefinition Clone()
        {
            return new OblaLio.NamedScriptParameterDef(this);
        }

        /// <summary>
        /// Returns false whatever the keep counts are, so this definition is never discarded on an
        /// update.
        /// </summary>
        protected override bool DiscardOnUpdate(int primariesToKeep, int secondariesToKeep)
        {
            return false;
        }

        protected internal NamedScriptParameterDef(OblaLio.Serialization.IDeserializationProxy proxy) :
                base(proxy)
        {
        }

        /// <summary>
        /// The "name" and "unitType" keys written here are the two fields that SetObjectData reads
        /// back from NamedScriptParameterDef_v1.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("name", name);
            info.AddValue("unitType", unitType);
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.NamedScriptParameterDef_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.NamedScriptParameterDef_v1 data)
        {
            this.name = data.name;
            this.unitType = data.unitType;
        }

        private string name;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // A value equal to the current name changes nothing. A value already used by
                // another named parameter under the same parent table is dropped without error,
                // and the old name stays. For example, with siblings "a" and "b", setting b's name
                // to "a" leaves it "b". Only a real change calls Backup before the field is
                // written.
                if ((name == value))
                    return;
                foreach (OblaLio.INamedScriptParameterDef inamedscriptparameterdef in GetParent<OblaLio.IStoredSelectionTableDef>().GetChildren<OblaLio.INamedScriptParameterDef>())
                    if ((inamedscriptparameterdef != this) && (inamedscriptparameterdef.Name == value))
                        return;
                Backup();
                name = value;
            }
        }

        /// <summary>
        /// Kept as an ExtensibleEnum and cast to and from NamedScriptParameterUnitType at the
        /// property boundary.
        /// </summary>
        private OblaLio.ExtensibleEnum<OblaLio.NamedScriptParameterUnitType> unitType;
        public OblaLio.NamedScriptParameterUnitType UnitType
        {
            get
            {
                return ((OblaLio.NamedScriptParameterUnitType)(unitType));
            }
            set
            {
                // The incoming value is cast first, so the comparison takes place between
                // ExtensibleEnum values, and Backup runs only when the value really changes.
                if ((unitType == ((OblaLio.ExtensibleEnum<OblaLio.NamedScriptParameterUnitType>)(value))))
                    return;
                Backup();
                unitType = ((OblaLio.ExtensibleEnum<OblaLio.NamedScriptParameterUnitType>)(value));
            }
        }
    }
}
