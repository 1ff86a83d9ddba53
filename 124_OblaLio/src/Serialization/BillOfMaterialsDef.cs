/*
 * Provides BomValue, a serializable string pair in which a non-empty custom value overrides an
 * intrinsic one, and the deserialization proxies for the bill-of-materials definition, its
 * objects, columns, rows and tables. Each proxy's Deserialize copies named entries from
 * SerializationInfo into its internal fields. SetObjectData hands the proxy to the real object's
 * own SetObjectData. GetRealObject builds the real object from the filled proxy on the first call
 * and returns that cached instance afterwards; BomObject_v1 never builds one. The definition, rows
 * and tables hold ulong ids for one another rather than object references.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio.Serialization
{
    /// <summary>
    /// Value resolves to Custom when one is set and to Intrinsic otherwise.
    /// </summary>
    [Serializable]
    public class BomValue
    {
        /// <summary>
        /// Null means no override; the Custom setter stores null for an empty string, so this field
        /// never ends up holding "".
        /// </summary>
        string custom;
        /// <summary>
        /// Starts empty, and the setter maps null to empty, so through the constructors and setters
        /// this field, and therefore Value, is never null.
        /// </summary>
        string intrinsic = string.Empty;

        public BomValue()
        {
        }

        /// <summary>
        /// Copies both fields directly, bypassing the setters, because they already hold normalised
        /// values; a null argument throws NullReferenceException.
        /// </summary>
        public BomValue(BomValue other)
        {
            intrinsic = other.intrinsic;
            custom = other.custom;
        }

        public string Intrinsic
        {
            get { return intrinsic; }
            set { intrinsic = value ?? string.Empty; }
        }

        public string Custom
        {
            get { return custom; }
            set { custom = value == string.Empty ? null : value; }
        }

        public string Value
        {
            // Example: with Intrinsic "A" and Custom "B" this gives "B"; after setting Custom to
            // "" it is null again and this gives "A".
            get { return custom ?? intrinsic; }
        }

        public override string ToString()
        {
            // Shows the type name and the effective value, as in "OblaLio.Serialization.BomValue:
            // A".
            return string.Format("{0}: {1}", base.ToString(), Value);
        }
    }

    class BillOfMaterialsDef_v1 : DeserializationProxy
    {
        internal ExtensibleEnum<BillOfMaterialsType> type;
        internal ulong nextId;
        internal BomObject[] bomObjects;
        /// <summary>
        /// Holds ulong ids, not column objects.
        /// </summary>
        internal List<ulong> columns;
        internal HeaderPosition headerPosition;
        internal ExtensibleEnum<HiddenComponents> hiddenComponents;
        internal string groupingProperty;
        internal int? groupsStartingStep;
        /// <summary>
        /// Cached by GetRealObject so every call returns the same definition instance.
        /// </summary>
        OblaLio.BillOfMaterialsDef def;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "type", out type);
            GetValue(info, "nextId", out nextId);
            GetValue(info, "bomObjects", out bomObjects);
            GetValue(info, "columns", out columns);
            GetValue(info, "headerPosition", out headerPosition);
            GetValue(info, "hiddenComponents", out hiddenComponents);
            GetValue(info, "groupingProperty", out groupingProperty);
            GetValue(info, "groupsStartingStep", out groupsStartingStep);
            // Falls back to 100 when the read leaves no value, e.g. stored data without this entry
            // or with null; a stored 5 is kept as 5.
            if (!groupsStartingStep.HasValue)
                groupsStartingStep = 100;
        }

        public override void SetObjectData(object obj)
        {
            ((BillOfMaterialsDef)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            if (def == null)
                def = new BillOfMaterialsDef(this);
            return def;
        }
    }

    class BomObject_v1 : DeserializationProxy
    {
        /// <summary>
        /// The only value read for this proxy.
        /// </summary>
        internal ulong id;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "id", out id);
        }

        public override void SetObjectData(object obj)
        {
            ((BomObject)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            // Never builds an object; the exception returned by Error.AbstractMemberException is
            // thrown, so this proxy serves only through SetObjectData.
            throw Error.AbstractMemberException(this);
        }
    }

    class BomColumn_v1 : DeserializationProxy
    {
        internal ExtensibleEnum<BomColumnType> type;
        internal string title;
        internal IBomColumnProperty iProperty;
        /// <summary>
        /// Each pair couples a ulong key with a cell value.
        /// </summary>
        internal Pair<ulong, BomCellValue>[] iValues;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.AWP231)]
        internal BomColumnProperty property;
        [XmlObsoleteField(BuildVersion.MajorReleaseVersions.AWP231)]
        internal Pair<ulong, BomValue>[] columnValues;
        BomColumn bomColumn;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "type", out type);
            GetValue(info, "title", out title);
            GetValue(info, "iProperty", out iProperty);
            // Both the older keys and the newer iProperty/iValues keys are read, and all of them
            // are handed on; this proxy does not choose between them.
            GetValue(info, "columnValues", out columnValues); // obsolete since v2
            GetValue(info, "property", out property); // obsolete since v2
            GetValue(info, "iValues", out iValues);
        }

        public override void SetObjectData(object obj)
        {
            ((BomColumn)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            if (bomColumn == null)
                bomColumn = new BomColumn(this);
            return bomColumn;
        }
    }

    class BomRow_v1 : DeserializationProxy
    {
        /// <summary>
        /// Tables are referenced by ulong id, so linking a row to its tables happens outside this
        /// proxy.
        /// </summary>
        internal ulong parentTableId;
        internal ulong subTableId;
        internal PersistentId persistentId;
        internal List<IMoniker<IComponent>> componentsMonikers;
        internal bool mirror;
        internal int qty;
        BomRow bomRow;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "parentTableId", out parentTableId);
            GetValue(info, "subTableId", out subTableId);
            GetValue(info, "persistentId", out persistentId);
            GetValue(info, "componentsMonikers", out componentsMonikers);
            GetValue(info, "mirror", out mirror);
            GetValue(info, "qty", out qty);
        }

        public override void SetObjectData(object obj)
        {
            ((BomRow)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            if (bomRow == null)
                bomRow = new BomRow(this);
            return bomRow;
        }
    }

    class BomTable_v1 : DeserializationProxy
    {
        /// <summary>
        /// Rows are listed by ulong id in both lists.
        /// </summary>
        internal List<ulong> parentRows;
        internal List<ulong> rows;
        BomTable bomTable;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "parentRows", out parentRows);
            GetValue(info, "rows", out rows);
        }

        public override void SetObjectData(object obj)
        {
            ((BomTable)obj).SetObjectData(this);
        }

        public override object GetRealObject()
        {
            if (bomTable == null)
                bomTable = new BomTable(this);
            return bomTable;
        }
    }
}
