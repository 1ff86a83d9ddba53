using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Category of the BOM columns computed from the parts' bodies and their materials: mass
    /// (<see cref="BomColumnMassProperty"/>) and volume (<see cref="BomColumnVolumeProperty"/>).
    /// </summary>
    public sealed class BomColumnMaterialPropertyCategory : BomColumnDocumentCustomCategoryBase
    {
        BomColumnMaterialPropertyCategory()
            : base("MaterialProperty", Properties.Resources.Material)
        {
        }

        public static BomColumnMaterialPropertyCategory Instance
        {
            get { return Singleton<BomColumnMaterialPropertyCategory>.Instance; }
        }

        public override IList<BomColumnPropertyProxy> GetAvailableBomColumnPropertyProxies(IBillOfMaterials bom)
        {
            if (bom == null || bom.IsDeleted)
                return Collections.EmptyList<BomColumnPropertyProxy>.Default;
            return new BomColumnPropertyProxy[]
            {
                new BomColumnPropertyProxy(Name, BomColumnMassProperty.MassName),
                new BomColumnPropertyProxy(Name, BomColumnVolumeProperty.VolumeName)
            };
        }

        public override bool TryGetColumnUserVisibleTitleByName(string name, out string userVisibleTitle)
        {
            if (name == BomColumnMassProperty.MassName)
            {
                userVisibleTitle = BomColumnMassProperty.MassUserVisibleTitle;
                return true;
            }
            if (name == BomColumnVolumeProperty.VolumeName)
            {
                userVisibleTitle = BomColumnVolumeProperty.VolumeUserVisibleTitle;
                return true;
            }
            return TryGetHelper.Failed(out userVisibleTitle);
        }

        /// <summary>
        /// Mass also answers to its alternate title (Weight).
        /// </summary>
        public override bool TryGetColumnNameByUserVisibleTitle(string userVisibleTitle, out string name)
        {
            var mass = new BomColumnMassProperty();
            if (userVisibleTitle == mass.UserVisibleTitle || mass.AlternateUserVisibleTitles.Contains(userVisibleTitle))
            {
                name = mass.Name;
                return true;
            }
            if (userVisibleTitle == BomColumnVolumeProperty.VolumeUserVisibleTitle)
            {
                name = BomColumnVolumeProperty.VolumeName;
                return true;
            }
            return TryGetHelper.Failed(out name);
        }

        /// <summary>
        /// A name other than Mass or Volume fails and leaves the column unchanged; a null proxy clears the
        /// column's property.
        /// </summary>
        public override bool TrySetColumnPropertyProxy(IBillOfMaterials bom, ulong columnId, BomColumnPropertyProxy propertyProxy)
        {
            if (propertyProxy != null)
            {
                if (!BelongsToThisCategory(propertyProxy))
                    return false;

                if (propertyProxy.Name == BomColumnMassProperty.MassName)
                    bom.SetColumnProperty(columnId, new BomColumnMassProperty());
                else if (propertyProxy.Name == BomColumnVolumeProperty.VolumeName)
                    bom.SetColumnProperty(columnId, new BomColumnVolumeProperty());
                else
                    return false;
            }
            else
            {
                bom.SetColumnProperty(columnId, null);
            }

            return TrySetColumnType(bom, columnId);
        }
    }
}
