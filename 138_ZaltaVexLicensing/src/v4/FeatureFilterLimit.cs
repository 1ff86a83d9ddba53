/*
 * Gates its base-class checks on license flags. When the chosen feature flags (checked through a
 * referenced feature limit) and serial-number flags are all on, validation and granting go through
 * the base class; otherwise the limit returns Valid at once. Inverse flips which case applies. The
 * feature limit is kept both as an object and as an id, so it can be stored in XML and resolved
 * lazily against the owning license. Only non-default values are written, matching the defaults
 * ReadFromXml assumes when an attribute is missing.
 */
using System;

using System.Text;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	internal class FeatureFilterLimit : Limit
	{
		bool _inverse;

		FeatureFlags _featureFlags;
		SerialNumberFlags _serialNumberFlags;
		FeatureLimit _featureLimit;
		string _featureLimitId;

		public override string Description
		{
			get { return SR.GetString("M_FeatureFilterLimitDescription"); }
		}

		public override string Name
		{
			get { return "Feature Filter"; }
		}


		public bool Inverse
		{
			get { return _inverse; }
			set
			{
				// The equality test runs before AssertNotReadOnly, so assigning the current value
				// returns without reaching that check; the other setters work the same way.
				if (_inverse == value)
					return;
				AssertNotReadOnly();
				_inverse = value;
				OnChanged("Inverse");
			}
		}

		public FeatureFlags FeatureFlags
		{
			get { return _featureFlags; }
			set
			{
				if (_featureFlags == value)
					return;
				AssertNotReadOnly();
				_featureFlags = value;
				OnChanged("FeatureFlags");
			}
		}

		public SerialNumberFlags SerialNumberFlags
		{
			get { return _serialNumberFlags; }
			set
			{
				if (_serialNumberFlags == value)
					return;
				AssertNotReadOnly();
				_serialNumberFlags = value;
				OnChanged("SerialNumberFlags");
			}
		}

		public FeatureLimit FeatureLimit
		{
			get
			{
				// On first read the limit is resolved by id from the license's limits and cached.
				// If the id names no FeatureLimit, the cast yields null and the lookup is repeated
				// on the next read.
				if (_featureLimit == null && _featureLimitId != null && License != null)
					_featureLimit = License.Limits[_featureLimitId] as FeatureLimit;
				return _featureLimit;
			}
			set
			{
				if (_featureLimit == value)
					return;
				AssertNotReadOnly();
				_featureLimit = value;
				// Keeps the id in step with the object so that WriteToXml stores the matching
				// reference.
				_featureLimitId = (value == null ? null : value.LimitId);
				OnChanged("FeatureLimit");
				OnChanged("FeatureLimitId");
			}
		}

		public override string SummaryText
		{
			get
			{
				int flagCount = 0;
				int flags = (int)FeatureFlags;
				string summaryText = "";
				// i is the bit position and serves as the index into the name lists. For example,
				// FeatureFlags 4 sets only bit 2, so flagCount is 1 and FeatureLimit.Names[2]
				// becomes the summary, while 5 gives "2 flags".
				int i = 0;
				for (; flags > 0; flags >>= 1)
				{
					if ((flags & 1) == 1)
					{
						flagCount++;
						if (FeatureLimit != null)
							summaryText = FeatureLimit.Names[i];
					}
					i++;
				}
				i = 0;
				flags = (int)SerialNumberFlags;
				for (; flags > 0; flags >>= 1)
				{
					if ((flags & 1) == 1)
					{
						flagCount++;
						if (License.SerialNumberInfo.FlagNames.Count > i)
							summaryText = License.SerialNumberInfo.FlagNames[i];
					}
					i++;
				}
				if (flagCount == 1 && summaryText != "")
					return summaryText;
				return String.Format("{0} flags", flagCount);
			}
		}

		public string FeatureLimitId
		{
			get { return _featureLimitId; }
			set
			{
				if (_featureLimitId == value)
					return;
				AssertNotReadOnly();
				_featureLimitId = value;
				// Clearing the cached object makes the FeatureLimit getter resolve the new id on
				// its next read.
				_featureLimit = null;
				OnChanged("FeatureLimitId");
			}
		}

		protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			if (signing == LicenseSaveType.Signing)
				AssertVersion(SecureLicense.v4_0);

			if (_serialNumberFlags != 0)
				writer.WriteAttributeString("serialNumberFlags", ((int)_serialNumberFlags).ToString());

			if (_featureLimitId != null)
				writer.WriteAttributeString("featureLimitId", _featureLimitId);

			if (_featureFlags != 0)
				writer.WriteAttributeString("featureFlags", ((int)_featureFlags).ToString());

			if (_inverse)
				writer.WriteAttributeString("inverse", "true");

			return true;

		}

		protected override bool ReadFromXml(System.Xml.XmlReader reader)
		{
			string val = reader.GetAttribute("serialNumberFlags");
			_serialNumberFlags = (val == null ? 0 : (SerialNumberFlags)Toolbox.FastParseInt32(val));

			_featureLimit = null;
			_featureLimitId = reader.GetAttribute("featureLimitId");

			val = reader.GetAttribute("featureFlags");
			_featureFlags = (val == null ? 0 : (FeatureFlags)Toolbox.FastParseInt32(val));

			_inverse = (reader.GetAttribute("inverse") == "true");

			return ReadChildLimits(reader);
		}

		protected bool AreFlagsEnabled(SecureLicenseContext context, FeatureLimit limit)
		{
			if (FeatureFlags != 0)
			{
				if (limit == null)
					return false;
				if (!limit.AreFeaturesEnabled(FeatureFlags, false))
					return false;
			}

			if (SerialNumberFlags != 0)
			{
				if (License == null)
					return false;
				if (!License.GetFlag(SerialNumberFlags))
					return false;
			}

			// Passing the enabled checks is not enough: with no flags chosen the filter counts as
			// not matching. An empty filter therefore makes Validate return Valid, or, with
			// Inverse set, defer to the base class.
			return (SerialNumberFlags != 0 || FeatureFlags != FeatureFlags.None);
		}

		public override ValidationResult Validate(SecureLicenseContext context)
		{
			bool result = AreFlagsEnabled(context, FeatureLimit);

			if (_inverse)
				result = !result;
			// A filter that does not apply returns Valid directly and skips base.Validate.
			if (!result)
				return ValidationResult.Valid;

			return base.Validate(context);
		}

		public override ValidationResult Granted(SecureLicenseContext context)
		{
			bool result = AreFlagsEnabled(context, FeatureLimit);
			if (_inverse)
				result = !result;
			if (!result)
				return ValidationResult.Valid;

			return base.Granted(context);
		}
	}
}
