/*
 * Represents one row of a bill-of-materials table: the part it lists, the table it sits in, an
 * optional sub-table, the component monikers it gathers and a quantity counter. Only the ids,
 * monikers, mirror flag and quantity are persisted. They are written through ISerializable and
 * read back through BomRow_v1 by SetObjectData. The main constructor starts the quantity at 1. In
 * indented BOMs whose master fails bomDef.IsPart, it links the row to a matching existing
 * sub-table or creates a new one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// BOM row map index and part
    /// </summary>
    [Serializable]
    public class BomRow : BomObject, ISerializable
    {        
        #region Fields

        private ulong parentTableId;
        private ulong subTableId;
        /// <summary>
        /// Stays Empty unless the constructor is given a component.
        /// </summary>
        private PersistentId persistentId = PersistentId.Empty;
        private List<IMoniker<IComponent>> componentsMonikers = new List<IMoniker<IComponent>>();
        private bool mirror;
        private int qty;

        #region NonSerialized

        /// <summary>
        /// GetObjectData does not write this field, so after deserialization it stays null until it
        /// is assigned.
        /// </summary>
        [NonSerialized]
        private IPart part;
        [NonSerialized]
        private string partNumber;

        #endregion NonSerialized

        #endregion Fields

        protected internal BomRow(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("parentTableId", parentTableId);
            info.AddValue("subTableId", subTableId);
            info.AddValue("persistentId", persistentId);
            info.AddValue("componentsMonikers", componentsMonikers);
            info.AddValue("mirror", mirror);
            info.AddValue("qty", qty);
            // Records BomRow_v1 as the type to rebuild from, and SetObjectData then copies its
            // fields back.
            DeserializationProxy.SetType(info, typeof (BomRow_v1));
        }

        internal void SetObjectData(BomRow_v1 data)
        {
            parentTableId = data.parentTableId;
            subTableId = data.subTableId;
            persistentId = data.persistentId;
            // The deserialized list is taken over as it is, not copied.
            componentsMonikers = data.componentsMonikers;
            mirror = data.mirror;
            qty = data.qty;
        }

        #region Properties

        public ulong ParentTableId
        {
            get
            {
                return parentTableId;
            }
        }
        public ulong SubTableId
        {
            get
            {
                return subTableId;
            }
            set
            {
                subTableId = value;
            }
        }
        public PersistentId PersistentId
        {
            get
            {
                return persistentId;
            }
        }
        /// <summary>
        /// Returns the live list, so callers change the row's monikers directly.
        /// </summary>
        public List<IMoniker<IComponent>> ComponentsMonikers
        {
            get
            {
                return componentsMonikers;
            }
        }
        public IPart Part
        {
            get
            {
                return part;
            }
            set
            {
                part = value;
            }
        }
        public string PartNumber
        {
            get
            {
                return partNumber;
            }
            set
            {
                partNumber = value;
            }
        }
        public bool Mirror
        {
            get
            {
                return mirror;
            }
            set
            {
                mirror = value;
            }
        }

        public int Qty
        {
            get
            {
                return qty;
            }
        }

        #endregion Properties

        public void IncrementQty()
        {
            ++qty; 
        }

        public void ClearQty()
        {
            qty = 0;
        }

        #region .ctor

        /// <summary>
        /// Leaves every id at 0 and the quantity at 0.
        /// </summary>
        public BomRow() {}

        public BomRow(BillOfMaterialsDef bomDef, BomTable parentTable, IComponent component, bool mirror, string partNumber)
            : base(bomDef)
        {
            parentTableId = parentTable.Id;
            // A new row counts its first unit, so Qty starts at 1.
            IncrementQty();
            this.mirror = mirror;
            this.partNumber = partNumber;
            if (component != null)
            {
                var masterPart = component.SourceOccurrence.Master;
                // The persistent id is read from the master part's moniker as a BasicMoniker.
                this.persistentId = ((BasicMoniker)(masterPart.Moniker as BasicMoniker<IPart>)).Id;
                componentsMonikers.Add(component.Moniker);

                if (bomDef.Type.HasUnknownValue == false && bomDef.Type == BillOfMaterialsType.Indented && bomDef.IsPart(masterPart) == false)
                {
                    var isSubTableExists = false;
                    foreach (var bomTable in bomDef.Tables)
                    {
                        // Tables without parent rows are skipped. For every other table only its
                        // first parent row is compared.
                        if (bomTable.ParentRows.Count <= 0)
                            continue;
                        BomRow bomTableParentRow;
                        bomDef.TryGetBomRow(bomTable.ParentRows[0], out bomTableParentRow);
                        // A table is reused only if the id, runtime part and mirror flag all
                        // match, and only if it is not a table this row already sits under.
                        // Reusing an ancestor table would nest a table inside itself.
                        if (
                            bomTableParentRow.PersistentId == persistentId
                            && bomTableParentRow.Part == masterPart
                            && !IsTableOneOfParents(bomDef, bomTable.Id)
                            && bomTableParentRow.Mirror == mirror)
                        {
                            isSubTableExists = true;
                            subTableId = bomTable.Id;
                            break;
                        }
                    }
                    if (!isSubTableExists)
                    {
                        // The BomTable constructor sets this row's SubTableId and records this row
                        // as the table's parent. The new object is not kept here.
                        new BomTable(bomDef, this);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the persisted state into a fresh monikers list holding the same monikers. Part
        /// and partNumber are not copied and stay null.
        /// </summary>
        public BomRow(BomRow other)
            : base(other)
        {
            parentTableId = other.parentTableId;
            subTableId = other.subTableId;
            persistentId = other.persistentId;
            foreach (var monikers in other.componentsMonikers)
            {
                componentsMonikers.Add(monikers);
            }
            mirror = other.mirror;
            qty = other.qty;
        }

        /// <summary>
        /// Walks upward. It returns true if id is this row's table, or recursively if it is a table
        /// above any parent row of that table. Example: a row in table 5 whose parent row sits in
        /// table 2 returns true for 5 and for 2. Tables with no parent rows end the recursion.
        /// </summary>
        private bool IsTableOneOfParents(BillOfMaterialsDef bom, ulong id)
        {
            if (parentTableId == id)
                return true;
            BomTable table;
            bom.TryGetBomTable(parentTableId, out table);
            foreach (ulong bomRowId in table.ParentRows)
            {
                BomRow row;
                bom.TryGetBomRow(bomRowId, out row);
                if (row.IsTableOneOfParents(bom, id))
                    return true;
            }
            return false;
        }

        public override BomObject Clone()
        {
            return new BomRow(this);
        }

        #endregion .ctor
    }
}
