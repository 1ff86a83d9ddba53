/*
 * Holds a BOM table as a list of row ids and a list of parent-row ids. It is persisted through
 * ISerializable as BomTable_v1 and restored by SetObjectData. Constructing a table without a
 * parent row adds the ItemNumber, PartNumber and Qty columns to the BOM. Constructing one with a
 * parent row makes it that row's sub-table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class BomTable : BomObject, ISerializable
    {
        /// <summary>
        /// The constructor adds one id. BomRow reads only the first entry when it looks for a
        /// sub-table to reuse.
        /// </summary>
        private List<ulong> parentRows = new List<ulong>();
        
        /// <summary>
        /// Rows of the object. The row id is the id itself.
        /// </summary>
        private List<ulong> rows = new List<ulong>();

        protected internal BomTable(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("parentRows", parentRows);
            info.AddValue("rows", rows);
            DeserializationProxy.SetType(info, typeof (BomTable_v1));
        }

        internal void SetObjectData(BomTable_v1 data)
        {
            parentRows = data.parentRows;
            // The deserialized lists are taken over as they are, not copied.
            rows = data.rows;
        }

        /// <summary>
        /// Row that owns this table.
        /// </summary>
        public List<ulong> ParentRows
        {
            get
            {
                return parentRows;
            }
        }

        /// <summary>
        /// Returns the live list, so callers add and remove row ids in place.
        /// </summary>
        public List<ulong> Rows
        {
            get
            {
                return rows;
            }
        }

        #region .ctor

        /// <summary>
        /// Starts with empty lists.
        /// </summary>
        public BomTable() {}

        public BomTable(BillOfMaterialsDef bom, BomRow parentRow)
            : base(bom)
        {
            if (parentRow == null)
            {
                // The column objects are not kept here; only their construction against bom
                // happens in this branch.
                new BomColumn(bom, BomColumnType.ItemNumber, BillOfMaterials.GetBomColumnTypeDefaultTitle(BomColumnType.ItemNumber));
                new BomColumn(bom, BomColumnType.PartNumber, BillOfMaterials.GetBomColumnTypeDefaultTitle(BomColumnType.PartNumber));
                new BomColumn(bom, BomColumnType.Qty, BillOfMaterials.GetBomColumnTypeDefaultTitle(BomColumnType.Qty));
            }
            else
            {
                // Links both ways: the row's SubTableId gets this table's Id, and the row's Id
                // goes into ParentRows.
                parentRow.SubTableId = Id;
                parentRows.Add(parentRow.Id);
            }
        }

        /// <summary>
        /// Copies ids into new lists, so later edits to either table's lists do not affect the
        /// other.
        /// </summary>
        public BomTable(BomTable other)
            : base(other)
        {
            foreach (var id in other.parentRows)
            {
                parentRows.Add(id);
            }
            foreach (var id in other.rows)
            {
                rows.Add(id);
            }
        }

        public override BomObject Clone()
        {
            return new BomTable(this);
        }

        #endregion .ctor
    }
}
