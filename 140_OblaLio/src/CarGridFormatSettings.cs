/*
 * Holds the eighteen strings used to label Cartesian grid axes: a name per axis, a negative, zero
 * and positive suffix per axis, and a negative and positive sign prefix per axis. Every property
 * setter passes its value through StringHelper.GetStandardString with one shared static
 * dictionary, so instance values and the static presets take the same path. The static constructor
 * fills the string constants, then the dictionary, then two prebuilt preset instances, and that
 * order matters. Per-axis accessors map an AxisId to the matching trio or pair, and Equals and
 * GetHashCode compare and hash all eighteen strings.
 */
using System.Collections.Generic;

namespace OblaLio
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Instance state is the eighteen private string fields plus whatever ExtensibleData
    /// contributes; the public static members below belong to the type, not to any instance.
    /// </summary>
    [Serializable]
    public class CarGridFormatSettings: ExtensibleData, ICarGridFormatSettings, IEquatable<ICarGridFormatSettings>
    {
        /// <summary>
        /// Each backing field is written only through its property setter in this class, so a
        /// stored value has gone through GetStandardString; a field stays null until its setter
        /// runs.
        /// </summary>
        private string xNegativeSuffix;
        private string xZeroSuffix;
        private string xPositiveSuffix;
        private string yNegativeSuffix;
        private string yZeroSuffix;
        private string yPositiveSuffix;
        private string zNegativeSuffix;
        private string zZeroSuffix;
        private string zPositiveSuffix;
        private string xAxisName;
        private string yAxisName;
        private string zAxisName;
        private string xNegativeAxisPrefix;
        private string xPositiveAxisPrefix;
        private string yNegativeAxisPrefix;
        private string yPositiveAxisPrefix;
        private string zNegativeAxisPrefix;
        private string zPositiveAxisPrefix;

        #region Static methods
        /// <summary>
        /// T_String, B_String and H_String serve as the default X, Y and Z axis names and suffixes;
        /// LB_String and RB_String feed the Y suffixes of the LBRB preset.
        /// </summary>
        [NonSerialized]
        public static readonly string T_String;
        [NonSerialized]
        public static readonly string B_String;
        [NonSerialized]
        public static readonly string H_String;
        [NonSerialized]
        public static readonly string LT_String;
        [NonSerialized]
        public static readonly string RT_String;
        [NonSerialized]
        public static readonly string LB_String;
        [NonSerialized]
        public static readonly string RB_String;
        [NonSerialized]
        public static readonly string LH_String;
        [NonSerialized]
        public static readonly string RH_String;

        [NonSerialized]
        public static readonly string Plus;
        [NonSerialized]
        public static readonly string Minus;
        /// <summary>
        /// Shared by all instances and passed to GetStandardString by every string setter and by
        /// the static constructor; readonly fixes only the reference, not the contents.
        /// </summary>
        [NonSerialized]
        public static readonly Dictionary<string, string> standardStringDictionary;
        /// <summary>
        /// The per-axis suffix constants hold one value per axis except Y, which has a Normal pair
        /// taken from B_String and an LB/RB pair taken from LB_String and RB_String.
        /// </summary>
        [NonSerialized]
        public static readonly string CarGridXNegativeSuffix;
        [NonSerialized]
        public static readonly string CarGridXZeroSuffix;
        [NonSerialized]
        public static readonly string CarGridXPositiveSuffix;
        [NonSerialized]
        public static readonly string CarGridYNegativeSuffix_LB;
        [NonSerialized]
        public static readonly string CarGridYNegativeSuffix_Normal;
        [NonSerialized]
        public static readonly string CarGridYZeroSuffix;
        [NonSerialized]
        public static readonly string CarGridYPositiveSuffix_RB;
        [NonSerialized]
        public static readonly string CarGridYPositiveSuffix_Normal;
        [NonSerialized]
        public static readonly string CarGridZNegativeSuffix;
        [NonSerialized]
        public static readonly string CarGridZZeroSuffix;
        [NonSerialized]
        public static readonly string CarGridZPositiveSuffix;

        /// <summary>
        /// Two shared preset instances built once in the static constructor; they are mutable, so
        /// editing one changes the preset seen by every other reader, while CreateLocalCopy or the
        /// Create methods give an independent object.
        /// </summary>
        [NonSerialized]
        public static readonly CarGridFormatSettings DefaultFormatSettings;
        [NonSerialized]
        public static readonly CarGridFormatSettings DefaultFormatSettings_LBRB;

        /// <summary>
        /// Order matters: the dictionary must exist before the first GetStandardString call, and
        /// the presets come last because their initializers read the suffix constants and every
        /// property setter uses the dictionary; creating the presets before the dictionary would
        /// hand the setters a null dictionary.
        /// </summary>
        static CarGridFormatSettings()
        {
            T_String = "X";
            B_String = "Y";
            H_String = "Z";
            LT_String = "LX";
            RT_String = "RX";
            LB_String = "LY";
            RB_String = "RY";
            LH_String = "LZ";
            RH_String = "RZ";
            Plus = "+";
            Minus = "-";

            standardStringDictionary = new Dictionary<string, string>();
            CarGridXPositiveSuffix = StringHelper.GetStandardString(standardStringDictionary, T_String);
            // The three X suffixes reuse one standardized value, as the three Z suffixes do
            // further down, so on those axes negative, zero and positive suffixes are identical.
            CarGridXNegativeSuffix = CarGridXPositiveSuffix;
            CarGridXZeroSuffix = CarGridXPositiveSuffix;

            CarGridYPositiveSuffix_RB = StringHelper.GetStandardString(standardStringDictionary, RB_String);
            CarGridYNegativeSuffix_LB = StringHelper.GetStandardString(standardStringDictionary, LB_String);

            // The Normal Y suffixes all come from B_String, matching the X and Z pattern; only the
            // LB/RB pair gives the two Y sides different suffixes.
            CarGridYPositiveSuffix_Normal = StringHelper.GetStandardString(standardStringDictionary, B_String);
            CarGridYNegativeSuffix_Normal = StringHelper.GetStandardString(standardStringDictionary, B_String);
            CarGridYZeroSuffix = StringHelper.GetStandardString(standardStringDictionary, B_String);

            CarGridZPositiveSuffix = StringHelper.GetStandardString(standardStringDictionary, H_String);
            CarGridZNegativeSuffix = CarGridZPositiveSuffix;
            CarGridZZeroSuffix = CarGridZPositiveSuffix;

            DefaultFormatSettings = CreateDefaultFormatSettings();
            DefaultFormatSettings_LBRB = CreateDefaultFormatSettings_LBRB();
        }
        /// <summary>
        /// Builds the default preset: each axis uses its own name for all three suffixes, the
        /// negative prefix is the standardized minus and the positive prefix is empty on all three
        /// axes. Each call returns a new object, unlike the DefaultFormatSettings field.
        /// </summary>
        public static CarGridFormatSettings CreateDefaultFormatSettings()
        {

            // Initializer assignments run through the setters in listed order, so even the
            // already-standardized constants pass through GetStandardString once more.
            var result = new CarGridFormatSettings
                   {
                       XNegativeSuffix  = CarGridXNegativeSuffix,
                       XZeroSuffix      = CarGridXZeroSuffix,
                       XPositiveSuffix  = CarGridXPositiveSuffix,
                       YNegativeSuffix  = CarGridYNegativeSuffix_Normal,
                       YZeroSuffix      = CarGridYZeroSuffix,
                       YPositiveSuffix  = CarGridYPositiveSuffix_Normal,
                       ZNegativeSuffix  = CarGridZNegativeSuffix,
                       ZZeroSuffix      = CarGridZZeroSuffix,
                       ZPositiveSuffix  = CarGridZPositiveSuffix,
                       XNegativeAxisPrefix = StringHelper.GetStandardString(standardStringDictionary, Minus),
                       XPositiveAxisPrefix = string.Empty,
                       YNegativeAxisPrefix = StringHelper.GetStandardString(standardStringDictionary, Minus),
                       YPositiveAxisPrefix = string.Empty,
                       ZNegativeAxisPrefix = StringHelper.GetStandardString(standardStringDictionary, Minus),
                       ZPositiveAxisPrefix = string.Empty,
                       XAxisName           = T_String,
                       YAxisName           = B_String,
                       ZAxisName           = H_String
                   };
            return result;
        }
        /// <summary>
        /// Same as the default preset except on Y: the negative suffix comes from LB_String instead
        /// of B_String, the positive suffix from RB_String instead of B_String, and the negative
        /// prefix is empty instead of minus, so only the suffixes differ between the two Y sides.
        /// </summary>
        public static CarGridFormatSettings CreateDefaultFormatSettings_LBRB()
        {
            var result = new CarGridFormatSettings
                   {
                       XNegativeSuffix     = CarGridXNegativeSuffix,
                       XZeroSuffix         = CarGridXZeroSuffix,
                       XPositiveSuffix     = CarGridXPositiveSuffix,
                       YNegativeSuffix     = CarGridYNegativeSuffix_LB,
                       YZeroSuffix         = CarGridYZeroSuffix,
                       YPositiveSuffix     = CarGridYPositiveSuffix_RB,
                       ZNegativeSuffix     = CarGridZNegativeSuffix,
                       ZZeroSuffix         = CarGridZZeroSuffix,
                       ZPositiveSuffix     = CarGridZPositiveSuffix,
                       XNegativeAxisPrefix = StringHelper.GetStandardString(standardStringDictionary, Minus),
                       XPositiveAxisPrefix = string.Empty,
                       YNegativeAxisPrefix = string.Empty,
                       YPositiveAxisPrefix = string.Empty,
                       ZNegativeAxisPrefix = StringHelper.GetStandardString(standardStringDictionary, Minus),
                       ZPositiveAxisPrefix = string.Empty,
                       XAxisName           = T_String,
                       YAxisName           = B_String,
                       ZAxisName           = H_String
                   };
            return result;
        }
        #endregion

        public CarGridFormatSettings()
        {
        }

        /// <summary>
        /// MemberwiseClone copies every instance field shallowly, including those inherited from
        /// ExtensibleData, and bypasses the setters. The copy and the original share the same
        /// string objects, which cannot change in place, and any reference-type fields of
        /// ExtensibleData are shared too.
        /// </summary>
        public CarGridFormatSettings CreateLocalCopy()
        {
            return (CarGridFormatSettings)MemberwiseClone();
        }
        /// <summary>
        /// Does nothing when other is null. Unlike CreateLocalCopy, it copies only the eighteen
        /// strings, each through its setter so it is standardized again, and leaves ExtensibleData
        /// state untouched.
        /// </summary>
        public void CopyFrom(CarGridFormatSettings other)
        {
            if (other == null)
            {
                return;
            }
            XNegativeSuffix = other.XNegativeSuffix;
            XZeroSuffix     = other.XZeroSuffix;
            XPositiveSuffix = other.XPositiveSuffix;

            YNegativeSuffix = other.YNegativeSuffix;
            YZeroSuffix     = other.YZeroSuffix;
            YPositiveSuffix = other.YPositiveSuffix;

            ZNegativeSuffix = other.ZNegativeSuffix;
            ZZeroSuffix     = other.ZZeroSuffix;
            ZPositiveSuffix = other.ZPositiveSuffix;

            XNegativeAxisPrefix = other.XNegativeAxisPrefix;
            XPositiveAxisPrefix = other.XPositiveAxisPrefix;

            YNegativeAxisPrefix = other.YNegativeAxisPrefix;
            YPositiveAxisPrefix = other.YPositiveAxisPrefix;

            ZNegativeAxisPrefix = other.ZNegativeAxisPrefix;
            ZPositiveAxisPrefix = other.ZPositiveAxisPrefix;

            XAxisName = other.XAxisName;
            YAxisName = other.YAxisName;
            ZAxisName = other.ZAxisName;
        }
        /// <summary>
        /// Like every string property here, the getter returns the stored value and the setter
        /// stores GetStandardString's result for the given value rather than the value itself.
        /// </summary>
        public string XNegativeSuffix
        {
            get => xNegativeSuffix;
            set => xNegativeSuffix = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        public string XZeroSuffix
        {
            get => xZeroSuffix;
            set => xZeroSuffix = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        public string XPositiveSuffix
        {
            get => xPositiveSuffix;
            set => xPositiveSuffix = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        /// <summary>
        /// Unknown AxisId values fall through to the X suffixes, as in SetAxisSuffix and
        /// GetAxisName.
        /// </summary>
        public void GetAxisSuffix(AxisId axis, out string negativeSuffix, out string zeroSuffix, out string positiveSuffix)
        {
            switch (axis)
            {
                case AxisId.Y:
                    negativeSuffix = YNegativeSuffix;
                    zeroSuffix     = YZeroSuffix;
                    positiveSuffix = YPositiveSuffix;
                    break;
                case AxisId.Z:
                    negativeSuffix = ZNegativeSuffix;
                    zeroSuffix     = ZZeroSuffix;
                    positiveSuffix = ZPositiveSuffix;
                    break;
                case AxisId.X:
                default:
                    negativeSuffix = XNegativeSuffix;
                    zeroSuffix     = XZeroSuffix;
                    positiveSuffix = XPositiveSuffix;
                    break;
            }
        }

        /// <summary>
        /// Writes through the property setters, so every suffix is standardized; an AxisId other
        /// than Y or Z updates X.
        /// </summary>
        public void SetAxisSuffix(AxisId axis, string negativeSuffix, string zeroSuffix, string positiveSuffix)
        {
            switch (axis)
            {
                case AxisId.Y:
                    YNegativeSuffix = negativeSuffix;
                    YZeroSuffix     = zeroSuffix;
                    YPositiveSuffix = positiveSuffix;
                    break;
                case AxisId.Z:
                    ZNegativeSuffix = negativeSuffix;
                    ZZeroSuffix     = zeroSuffix;
                    ZPositiveSuffix = positiveSuffix;
                    break;
                case AxisId.X:
                default:
                    XNegativeSuffix = negativeSuffix;
                    XZeroSuffix     = zeroSuffix;
                    XPositiveSuffix = positiveSuffix;
                    break;
            }
        }

        public void GetAxisSignPrefix(AxisId axisType, out string negativePrefix, out string positivePrefix)
        {
            // Both outputs are preset to empty because out parameters must be assigned before the
            // early return in the default branch; an unknown AxisId therefore yields two empty
            // strings, not the X prefixes that SetAxisSignPrefix would write for it.
            negativePrefix = positivePrefix=string.Empty;
            switch (axisType)
            {
                case AxisId.X:
                    negativePrefix = XNegativeAxisPrefix;
                    positivePrefix = XPositiveAxisPrefix;
                    break;
                case AxisId.Y:
                    negativePrefix = YNegativeAxisPrefix;
                    positivePrefix = YPositiveAxisPrefix;
                    break;
                case AxisId.Z:
                    negativePrefix = ZNegativeAxisPrefix;
                    positivePrefix = ZPositiveAxisPrefix;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// An AxisId other than Y or Z writes the X prefixes, so a value stored this way for an
        /// unknown id is read back by GetAxisSignPrefix only with AxisId.X.
        /// </summary>
        public void SetAxisSignPrefix(AxisId id, string negativePrefix, string positivePrefix)
        {
            switch (id)
            {
                case AxisId.Y:
                    YNegativeAxisPrefix = negativePrefix;
                    YPositiveAxisPrefix = positivePrefix;
                    break;
                case AxisId.Z:
                    ZNegativeAxisPrefix = negativePrefix;
                    ZPositiveAxisPrefix = positivePrefix;
                    break;
                case AxisId.X:
                default:
                    XNegativeAxisPrefix = negativePrefix;
                    XPositiveAxisPrefix = positivePrefix;
                    break;
            }
        }
       
        public string YNegativeSuffix
        {
            get => yNegativeSuffix;
            set => yNegativeSuffix = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        public string YZeroSuffix
        {
            get => yZeroSuffix;
            set => yZeroSuffix = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        public string YPositiveSuffix
        {
            get => yPositiveSuffix;
            set => yPositiveSuffix = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        public string ZNegativeSuffix
        {
            get => zNegativeSuffix;
            set => zNegativeSuffix = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        public string ZZeroSuffix
        {
            get => zZeroSuffix;
            set => zZeroSuffix = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        public string ZPositiveSuffix
        {
            get => zPositiveSuffix;
            set => zPositiveSuffix = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        public string XNegativeAxisPrefix
        {
            get => xNegativeAxisPrefix;
            set => xNegativeAxisPrefix = StringHelper.GetStandardString(standardStringDictionary, value);
        }

        public string XPositiveAxisPrefix
        {
            get => xPositiveAxisPrefix;
            set => xPositiveAxisPrefix = StringHelper.GetStandardString(standardStringDictionary, value);
        }

        public string YNegativeAxisPrefix
        {
            get => yNegativeAxisPrefix;
            set => yNegativeAxisPrefix = StringHelper.GetStandardString(standardStringDictionary, value);
        }

        public string YPositiveAxisPrefix
        {
            get => yPositiveAxisPrefix;
            set => yPositiveAxisPrefix = StringHelper.GetStandardString(standardStringDictionary, value);
        }

        public string ZNegativeAxisPrefix
        {
            get => zNegativeAxisPrefix;
            set => zNegativeAxisPrefix = StringHelper.GetStandardString(standardStringDictionary, value);
        }

        public string ZPositiveAxisPrefix
        {
            get => zPositiveAxisPrefix;
            set => zPositiveAxisPrefix = StringHelper.GetStandardString(standardStringDictionary, value);
        }

        public string XAxisName
        {
            get => xAxisName;
            set => xAxisName = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        public string YAxisName
        {
            get => yAxisName;
            set => yAxisName = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        public string ZAxisName
        {
            get => zAxisName;
            set => zAxisName = StringHelper.GetStandardString(standardStringDictionary, value);
        }


        /// <summary>
        /// Returns the stored name for Y or Z and the X name for any other AxisId.
        /// </summary>
        public string GetAxisName(AxisId id)
        {
            switch (id)
            {
                case AxisId.Y: return YAxisName;
                case AxisId.Z: return ZAxisName;
                case AxisId.X:
                default:
                    return XAxisName;
            }
        }

        /// <summary>
        /// Compares the eighteen strings of any two ICarGridFormatSettings implementations with
        /// ordinal string equality, stopping at the first mismatch. The first test is reference
        /// equality on the interface, so the same object or two nulls give true before the null
        /// check runs.
        /// </summary>
        public static bool Equals(ICarGridFormatSettings first, ICarGridFormatSettings second)
        {
            if (first == second)
            {
                return true;
            }
            // Exactly one argument is null here, since both null was caught above.
            if (first is null || second is null)
            {
                return false;
            }
            if (first.XNegativeSuffix != second.XNegativeSuffix)
            {
                return false;
            }
            if (first.XZeroSuffix != second.XZeroSuffix)
            {
                return false;
            }
            if (first.XPositiveSuffix != second.XPositiveSuffix)
            {
                return false;
            }

            if (first.YNegativeSuffix != second.YNegativeSuffix)
            {
                return false;
            }
            if (first.YZeroSuffix != second.YZeroSuffix)
            {
                return false;
            }
            if (first.YPositiveSuffix != second.YPositiveSuffix)
            {
                return false;
            }

            if (first.ZNegativeSuffix != second.ZNegativeSuffix)
            {
                return false;
            }
            if (first.ZZeroSuffix != second.ZZeroSuffix)
            {
                return false;
            }
            if (first.ZPositiveSuffix != second.ZPositiveSuffix)
            {
                return false;
            }

            if (first.XNegativeAxisPrefix != second.XNegativeAxisPrefix)
            {
                return false;
            }
            if (first.XPositiveAxisPrefix != second.XPositiveAxisPrefix)
            {
                return false;
            }

            if (first.YNegativeAxisPrefix != second.YNegativeAxisPrefix)
            {
                return false;
            }
            if (first.YPositiveAxisPrefix != second.YPositiveAxisPrefix)
            {
                return false;
            }

            if (first.ZNegativeAxisPrefix != second.ZNegativeAxisPrefix)
            {
                return false;
            }
            if (first.ZPositiveAxisPrefix != second.ZPositiveAxisPrefix)
            {
                return false;
            }

            if (first.XAxisName != second.XAxisName)
            {
                return false;
            }
            if (first.YAxisName != second.YAxisName)
            {
                return false;
            }
            if (first.ZAxisName != second.ZAxisName)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Delegates to the static overload, so a null other returns false.
        /// </summary>
        public bool Equals(ICarGridFormatSettings other)
        {
            return Equals(this, other);
        }
        public override bool Equals(object obj)
        {
            // Only CarGridFormatSettings or derived objects get past the cast; another
            // ICarGridFormatSettings implementation with identical strings is unequal through this
            // overload though equal through Equals(ICarGridFormatSettings).
            var temp = obj as CarGridFormatSettings;
            if (temp is null)
            {
                return false;
            }
            // temp has static type CarGridFormatSettings, which converts to the interface, so this
            // calls the IEquatable overload and not this method again.
            return Equals(temp);
        }
        /// <summary>
        /// Built from the same eighteen strings that Equals compares, so equal instances hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the running hash wrap on overflow instead of throwing in a checked
            // build.
            unchecked
            {
                int hash = 17;
                foreach (var s in new[]
                         {
                             XNegativeSuffix, XZeroSuffix, XPositiveSuffix,
                             YNegativeSuffix, YZeroSuffix, YPositiveSuffix,
                             ZNegativeSuffix, ZZeroSuffix, ZPositiveSuffix,
                             XNegativeAxisPrefix, XPositiveAxisPrefix,
                             YNegativeAxisPrefix, YPositiveAxisPrefix,
                             ZNegativeAxisPrefix, ZPositiveAxisPrefix,
                             XAxisName, YAxisName, ZAxisName
                         })
                {
                    // Each step multiplies by 31 and adds the next string's hash, with null adding
                    // 0: starting from 17, a first string hashing to 5 gives 17 * 31 + 5 = 532.
                    // The hash follows mutable properties, so changing a setting while the object
                    // sits in a hash set or as a dictionary key loses it.
                    hash = hash * 31 + (s?.GetHashCode() ?? 0);
                }
                return hash;
            }
        }
    }
}
