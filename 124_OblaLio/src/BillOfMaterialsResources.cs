/*
 * Maps BOM column types to localized display names taken from the resource strings.
 * GetBomColumnTypeUserName uses a resource for four known types and falls back to the enum's own
 * identifier for any other value. The remaining properties expose more resource strings, including
 * the ones used for unknown columns and unknown properties.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
    public static class BillOfMaterialsResources
    {

        /// <summary>
        /// Example: BomColumnType.Qty returns the localized Qty string. A type that is not listed
        /// returns the unlocalized text of its enum identifier.
        /// </summary>
        public static string GetBomColumnTypeUserName(BomColumnType type)
        {
            switch (type)
            {
                case BomColumnType.Custom:
                    return BomColumnTypeCustom;
                case BomColumnType.ItemNumber:
                    return BomColumnTypeItemNumber;
                case BomColumnType.PartNumber:
                    return BomColumnTypePartNumber;
                case BomColumnType.Qty:
                    return BomColumnTypeQty;
                default:
                    return (type.ToString());
            }
        }

        /// <summary>
        /// Each getter reads the resource string when it is called; nothing is cached in this
        /// class.
        /// </summary>
        public static string BomColumnTypeCustom
        {
            get
            {
                return Properties.Resources.BomColumnTypeCustom;
            }
        }
        public static string BomColumnTypeItemNumber
        {
            get
            {
                return Properties.Resources.BomColumnTypeItemNumber;
            }
        }
        public static string BomColumnTypePartNumber
        {
            get
            {
                return Properties.Resources.BomColumnTypePartNumber;
            }
        }

        public static string BomColumnTypeQty
        {
            get
            {
                return Properties.Resources.BomColumnTypeQty;
            }
        }
            
        public static string BomColumnTypeUnknown
        {
            get
            {
                return Properties.Resources.BomColumnTypeUnknown;
            }
        }
            
        /// <summary>
        /// UnknownBomColumnProperty uses this as its user-visible title.
        /// </summary>
        public static string BomColumnPropertyUnknown
        {
            get
            {
                return Properties.Resources.BomColumnPropertyUnknown;
            }
        }
    }
}
