using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Category of the BOM columns of sheet metal values. No column property of this category is part of
    /// this code, so it offers none and only accepts clearing a column's property.
    /// </summary>
    public sealed class BomColumnSheetMetalPropertyCategory : BomColumnDocumentCustomCategoryBase
    {
        BomColumnSheetMetalPropertyCategory()
            : base("SheetMetalProperty", Properties.Resources.SheetMetalProperty)
        {
        }

        public static BomColumnSheetMetalPropertyCategory Instance
        {
            get { return Singleton<BomColumnSheetMetalPropertyCategory>.Instance; }
        }

        public override IList<BomColumnPropertyProxy> GetAvailableBomColumnPropertyProxies(IBillOfMaterials bom)
        {
            return Collections.EmptyList<BomColumnPropertyProxy>.Default;
        }

        public override bool TryGetColumnUserVisibleTitleByName(string name, out string userVisibleTitle)
        {
            return TryGetHelper.Failed(out userVisibleTitle);
        }

        public override bool TryGetColumnNameByUserVisibleTitle(string userVisibleTitle, out string name)
        {
            return TryGetHelper.Failed(out name);
        }

        public override bool TrySetColumnPropertyProxy(IBillOfMaterials bom, ulong columnId, BomColumnPropertyProxy propertyProxy)
        {
            if (propertyProxy != null)
                return false;
            bom.SetColumnProperty(columnId, null);
            return TrySetColumnType(bom, columnId);
        }
    }
}
