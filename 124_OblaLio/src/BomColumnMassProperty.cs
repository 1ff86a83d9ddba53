/*
 * Supplies a read-only BOM column that gives a part's total mass. The mass is the sum of density
 * times volume over the bodies that BomColumnVolumePropertyHelper walks. The column belongs to the
 * material category, has a fixed internal name and an alternative localized Weight title, and
 * reports the bodies' masters as its determinants.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
    [Serializable]
    public sealed class BomColumnMassProperty : ExtensibleData, IBomColumnProperty
    {
        /// <summary>
        /// This fixed internal key is returned by Name and carried in PropertyProxy.
        /// </summary>
        public const string MassName = "Mass";

        #region Helpers

        public static string MassUserVisibleTitle
        {
            get
            {
                return Properties.Resources.Mass;
            }
        }

        #endregion

        public BomColumnMassProperty()
        {
        }

        public bool IsIgnoredForThisColumnType(ExtensibleEnum<BomColumnType> type)
        {
            return BomColumnProperty.IsStandardColumnType(type);
        }

        public bool IsUnknownProperty
        {
            get
            {
                return false;
            }
        }

        #region IBomColumnProperty Members

        public string Name
        {
            get
            {
                return MassName;
            }
        }
        public string UserVisibleTitle
        {
            get
            {
                return MassUserVisibleTitle;
            }
        }
        /// <summary>
        /// A new one-element array holding the localized Weight title is built on every read.
        /// </summary>
        public ICollection<string> AlternateUserVisibleTitles
        {
            get
            {
                return new string[] { Properties.Resources.Weight };
            }
        }

        public IBomValue GetIntrinsicValue(IPart part)
        {
            return GetIntrinsicValue(part, CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// formatProvider is not used. If any body has no material, uses the default material, or
        /// has no volume available, the result is null rather than a partial sum. Example: one body
        /// with density 7.85 and volume 2 and another with density 2.7 and volume 1 give 15.7 + 2.7
        /// = 18.4, in whatever units Density and volume share.
        /// </summary>
        public IBomValue GetIntrinsicValue(IPart part, IFormatProvider formatProvider)
        {
            if (part == null)
                return null;


            // A part with no bodies never enters the loop, so it gets a mass of 0 rather than
            // null.
            double mass = 0;

            bool foundUnknown = false;
            foreach (var body in BomColumnVolumePropertyHelper.WalkBodies(part))
            {
                var body_material = body.EffectiveMaterial;
                if (body_material == null)
                {
                    foundUnknown = true;
                    break;
                }
                // The default material counts as unknown, so its density never goes into the sum.
                if (body_material.IsDefaultMaterial)
                {
                    foundUnknown = true;
                    break;
                }
                double bodyVolume;
                if (!body.TryGetVolume(out bodyVolume))
                {
                    foundUnknown = true;
                    break;
                }
                mass += body_material.Density * bodyVolume;

            }
            if (foundUnknown)
            {
                return null;
            }
            return new BomRealValue(ValueUnits.Mass, mass);
        }


        public BomColumnCategoryProxy CategoryProxy
        {
            get
            {
                return BomColumnMaterialPropertyCategory.Instance.CategoryProxy;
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
        /// Mass is computed and cannot be written, so writes are refused and newValue is set to
        /// empty text.
        /// </summary>
        public SetColumnIntrinsicValueStatus TrySetSourceIntrinsicValue(IPart part, string value, out string newValue)
        {
            newValue = string.Empty;
            return SetColumnIntrinsicValueStatus.ReadOnly;
        }

        #endregion

        #region ICloneable<IBomColumnProperty> Members

        /// <summary>
        /// Returns this same instance; the class has no instance fields.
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

        public ICollection<IEvaluation> Determinants(IPart part)
        {
            if (part == null)
            {
                return Collections.EmptyCollection<IEvaluation>.Default;
            }
            var master = Occurrence.GetMaster(part);
            // The dependencies are the body masters as walked by the helper for the given part.
            var determinants = new LazyList<IEvaluation>(
                Walk.Convert<INominalBody, IEvaluation>(BomColumnVolumePropertyHelper.WalkBodyMasters(part)));
            return determinants.List;
        }
    }
}
