/*
 * Provides a BOM column that reports a part's size along the X, Y or Z axis, plus the category
 * that offers and installs such columns. To measure, the property finds the extreme points of the
 * master part's unconcealed bodies in both directions along the chosen axis and projects the
 * difference onto that axis. The property is read-only and returns itself as its clone. The
 * category lists one proxy for each ExtentType value, converts between internal names and
 * localized titles, and assigns a new property to a BOM column before setting the column's type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Text;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;

namespace OblaLio
{
    [Serializable]
    public class BomColumnExtentProperty : ExtensibleData, IBomColumnProperty
    {
        /// <summary>
        /// Null means no axis has been chosen; the parameterless constructor leaves it that way. A
        /// value may carry HasUnknownValue, and in that case Name and the title are produced
        /// through Serialize.
        /// </summary>
        readonly ExtensibleEnum<ExtentType>? extentType;

        public BomColumnExtentProperty()
        {
        }

        public BomColumnExtentProperty(ExtentType extentType)
        {
            this.extentType = extentType;
        }

        /// <summary>
        /// The result is whatever BomColumnProperty.IsStandardColumnType reports for the given
        /// type.
        /// </summary>
        public bool IsIgnoredForThisColumnType(ExtensibleEnum<BomColumnType> type)
        {
            return BomColumnProperty.IsStandardColumnType(type);
        }

        public bool IsUnknownProperty
        {
            get
            {
                // A null axis is not treated as unknown. Only a set value that reports
                // HasUnknownValue counts.
                return (extentType != null && extentType.Value.HasUnknownValue);
            }
        }

        /// <summary>
        /// The three localized axis titles are used for lookups in both directions: title to name,
        /// and name to title.
        /// </summary>
        public static string XExtentTitle
        {
            get
            {
                return Properties.Resources.XExtent;
            }
        }
        public static string YExtentTitle
        {
            get
            {
                return Properties.Resources.YExtent;
            }
        }
        public static string ZExtentTitle
        {
            get
            {
                return Properties.Resources.ZExtent;
            }
        }
        /// <summary>
        /// Matches case-insensitively by comparing the lowered, trimmed input with the lowered
        /// titles. Null or empty input succeeds and gives an empty name, which matches the no-axis
        /// state.
        /// </summary>
        public static bool TryGetColumnNameByUserVisibleTitle(string userVisibleTitle, out string name)
        {
            if (string.IsNullOrEmpty(userVisibleTitle))
            {
                name = string.Empty;
                return true;
            }
            // Lowering and trimming happen before any comparison, so extra spaces or a different
            // letter case in the input still match a title.
            userVisibleTitle = userVisibleTitle.ToLower().Trim();
            if (userVisibleTitle == XExtentTitle.ToLower())
            {
                name = ExtentType.XExtent.ToString();
                return true;
            }
            if (userVisibleTitle == YExtentTitle.ToLower())
            {
                name = ExtentType.YExtent.ToString();
                return true;
            }
            if (userVisibleTitle == ZExtentTitle.ToLower())
            {
                name = ExtentType.ZExtent.ToString();
                return true;
            }
            // On failure the normalized input is returned, not the original text. For example, "
            // Foo " comes back as "foo".
            name = userVisibleTitle;
            return false;
        }

        /// <summary>
        /// Returns empty text for null. Unknown values and values not listed in the switch fall
        /// back to their serialized enum text, so any non-null argument produces a title.
        /// </summary>
        public static string GetExtentUserVisibleTitle(ExtensibleEnum<ExtentType>? extentType)
        {
            if (extentType == null)
            {
                return string.Empty;
            }
            else if (extentType.Value.HasUnknownValue)
            {
                return extentType.Value.Serialize();
            }
            switch (extentType.Value.Value)
            {
                case ExtentType.XExtent:
                    return XExtentTitle;
                case ExtentType.YExtent:
                    return YExtentTitle;
                case ExtentType.ZExtent:
                    return ZExtentTitle;
                default:
                    return extentType.Value.Serialize();
            }
        }

        #region IBomColumnProperty Members

        /// <summary>
        /// Returns empty text when no axis is set, and otherwise the serialized enum. This is the
        /// key that PropertyProxy carries and that the category's TrySetColumnPropertyProxy
        /// compares against enum identifiers.
        /// </summary>
        public string Name
        {
            get
            {
                if (extentType == null)
                {
                    return string.Empty;
                }
                return extentType.Value.Serialize();
            }
        }
        public string UserVisibleTitle
        {
            get
            {
                return GetExtentUserVisibleTitle(extentType);
            }
        }
        public ICollection<string> AlternateUserVisibleTitles
        {
            get
            {
                return Collections.EmptyCollection<string>.Default;
            }
        }

        /// <summary>
        /// Passes the current culture on, although the overload below does not use it.
        /// </summary>
        public IBomValue GetIntrinsicValue(IPart part)
        {
            return GetIntrinsicValue(part, System.Globalization.CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// A missing part, no axis, an unknown axis or an axis not listed in the switch all give
        /// null, which means no value.
        /// </summary>
        public IBomValue GetIntrinsicValue(IPart part, IFormatProvider formatProvider)
        {
            if (part == null)
                return null;


            if (extentType == null)
                return null;

            if (extentType.Value.HasUnknownValue)
                return null;

            Direction direction;
            switch (extentType.Value.Value)
            {
                case ExtentType.XExtent:
                    direction = Direction.DirX;
                    break;
                case ExtentType.YExtent:
                    direction = Direction.DirY;
                    break;
                case ExtentType.ZExtent:
                    direction = Direction.DirZ;
                    break;
                default:
                    return null;
            }
            // The measurement uses the master part, not the occurrence that was passed in.
            var masterPart = Occurrence.GetMaster(part);
            // The unconcealed bodies are gathered into a set once, and both extreme-point searches
            // run over that set.
            var collection = new OblaLio.Collections.Set<IHasExtremePoints>(masterPart.WalkUnConcealedBodies);
            Point3D extremePoint;
            // If either extreme point cannot be found, null is returned instead of a partial size.
            if (!OblaLio.Modeler.BoundedSpatialHelper.TryGetExtremePoint(collection, direction, Direction.Zero, Direction.Zero, ModelerBehavior.Default, out extremePoint))
            {
                return null;
            }
            Point3D otherExtremePoint;
            if (!OblaLio.Modeler.BoundedSpatialHelper.TryGetExtremePoint(collection, -direction, Direction.Zero, Direction.Zero, ModelerBehavior.Default, out otherExtremePoint))
            {
                return null;
            }

            // Example: extremes at x = 40 along DirX and x = -10 along -DirX give a projection of
            // 50. Math.Abs keeps the reported length non-negative.
            var difference = extremePoint - otherExtremePoint;
            var distance = difference.GetProjection(direction);

            return new BomRealValue(ValueUnits.Length, Math.Abs(distance));
        }

        public BomColumnCategoryProxy CategoryProxy
        {
            get
            {
                return BomColumnExtentPropertyCategory.Instance.CategoryProxy;
            }
        }
        public BomColumnPropertyProxy PropertyProxy
        {
            get
            {
                return new BomColumnPropertyProxy(CategoryProxy, Name);
            }
        }

        /// <summary>
        /// Extents come from geometry, so every write is refused and newValue is set to empty text.
        /// </summary>
        public SetColumnIntrinsicValueStatus TrySetSourceIntrinsicValue(IPart part, string value, out string newValue)
        {
            newValue = string.Empty;
            return SetColumnIntrinsicValueStatus.ReadOnly;
        }

        #endregion

        #region ICloneable<IBomColumnProperty> Members

        /// <summary>
        /// Returns this same instance rather than a copy; the only field is readonly.
        /// </summary>
        public IBomColumnProperty Clone()
        {
            return this;
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        /// <summary>
        /// Returns the part's unconcealed bodies as the evaluations this value depends on. This
        /// walks the part that was given, whereas GetIntrinsicValue measures the master.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IPart part)
        {
            if (part == null)
            {
                return Collections.EmptyCollection<IEvaluation>.Default;
            }
            // LazyList wraps the converted body walk, and its List is what gets returned.
            LazyList<IEvaluation> determinants = new LazyList<IEvaluation>(Walk.Convert<INominalBody, IEvaluation>(part.WalkUnConcealedBodies));
            return determinants.List;
        }
    }
    public sealed class BomColumnExtentPropertyCategory : BomColumnDocumentCustomCategoryBase
    {
        public static string BomColumnExtentPropertyCategoryTitle
        {
            get
            {
                return Properties.Resources.PartExtent;
            }
        }
        /// <summary>
        /// Instances come through Instance. "PartExtent" is the internal category name, and it is
        /// paired with the localized title.
        /// </summary>
        BomColumnExtentPropertyCategory()
            : base("PartExtent", BomColumnExtentPropertyCategoryTitle)
        {
        }

        #region Singleton

        public static BomColumnExtentPropertyCategory Instance
        {
            get
            {
                return Singleton<BomColumnExtentPropertyCategory>.Instance;
            }
        }

        #endregion

        /// <summary>
        /// Returns an empty list for a null or deleted BOM, or for one with no PartsByRow.
        /// Otherwise it returns one proxy for each declared ExtentType value, named by that value's
        /// enum identifier.
        /// </summary>
        public override IList<BomColumnPropertyProxy> GetAvailableBomColumnPropertyProxies(IBillOfMaterials bom)
        {
            if (bom == null || bom.IsDeleted)
            {
                return Collections.EmptyList<BomColumnPropertyProxy>.Default;
            }

            if (bom.PartsByRow == null)
            {
                return Collections.EmptyList<BomColumnPropertyProxy>.Default;
            }
            var availableValues = Enum.GetValues(typeof(ExtentType));
            List<BomColumnPropertyProxy> proxies = new List<BomColumnPropertyProxy>(availableValues.Length);
            foreach (ExtentType value in availableValues)
            {
                proxies.Add(new BomColumnPropertyProxy(this.Name, value.ToString()));
            }
            return proxies;
        }

        /// <summary>
        /// Parsing ignores case, so "xextent" maps to ExtentType.XExtent and its localized title.
        /// Numeric strings also parse, and an undefined number ends up with the serialized fallback
        /// title. Empty input succeeds with an empty title.
        /// </summary>
        public override bool TryGetColumnUserVisibleTitleByName(string name, out string userVisibleTitle)
        {
            if (string.IsNullOrEmpty(name))
            {
                userVisibleTitle = string.Empty;
                return true;
            }
            try
            {
                ExtentType type = (ExtentType)Enum.Parse(typeof(ExtentType), name, true);
                userVisibleTitle = BomColumnExtentProperty.GetExtentUserVisibleTitle(type);
                return true;
            }
            catch (ArgumentException)
            {
                userVisibleTitle = name;
                return false;
            }
            catch (Exception)
            {
                userVisibleTitle = name;
                return false;
            }
        }

        public override bool TryGetColumnNameByUserVisibleTitle(string userVisibleTitle, out string name)
        {
            return BomColumnExtentProperty.TryGetColumnNameByUserVisibleTitle(userVisibleTitle, out name);
        }

        /// <summary>
        /// Names are compared here case-sensitively against enum identifiers, unlike the
        /// case-insensitive title lookup. A null proxy or an empty name installs a property with no
        /// axis. A proxy from another category returns false without changing the column. A
        /// non-empty name that matches no member leaves the column property unchanged, but the
        /// method still goes on to TrySetColumnType.
        /// </summary>
        public override bool TrySetColumnPropertyProxy(IBillOfMaterials bom, ulong columnId, BomColumnPropertyProxy propertyProxy)
        {
            if (propertyProxy != null)
            {
                if (!BelongsToThisCategory(propertyProxy))
                {
                    return false;
                }
                var name = propertyProxy.Name;
                if (string.IsNullOrEmpty(name))
                {
                    bom.SetColumnProperty(columnId, new BomColumnExtentProperty());
                    // fall through to check for success
                }
                else
                {
                    foreach (ExtentType value in Enum.GetValues(typeof(ExtentType)))
                    {
                        if (name == value.ToString())
                        {
                            bom.SetColumnProperty(columnId, new BomColumnExtentProperty(value));
                            break;
                        }
                    }
                }
            }
            else
            {
                bom.SetColumnProperty(columnId, new BomColumnExtentProperty());
            }
            // The column type is set after the property, and its result alone decides the return
            // value.
            if (!TrySetColumnType(bom, columnId))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The empty name makes TrySetColumnPropertyProxy install a property with no axis.
        /// </summary>
        public override BomColumnPropertyProxy DefaultPropertyProxy
        {
            get
            {
                return new BomColumnPropertyProxy(this.Name, string.Empty);
            }
        }
    }
}
