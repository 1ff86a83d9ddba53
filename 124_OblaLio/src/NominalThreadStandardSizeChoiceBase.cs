/*
 * Represents a thread size picked from a named standard series by its series and size names. The
 * diameters are looked up in the shared catalogue of size tables on every request and are not
 * stored here. Equality and hashing combine the base data with both names, and the text form adds
 * both names to the base format.
 */
namespace OblaLio
{
	#region Using

	using System;

	using OblaLio.Geometry;

	#endregion // Using



	[Serializable]
	abstract public class NominalThreadStandardSizeChoiceBase : NominalThreadSizeChoice
	{
		private string seriesName;
		private string sizeName;

		/// <summary>
		/// Always returns the smart subclass, whatever names are passed.
		/// </summary>
		public static NominalThreadStandardSizeChoiceBase Create(string seriesName, string sizeName)
		{
			return new SmartNominalThreadStandardSizeChoice(seriesName, sizeName);
		}


		protected NominalThreadStandardSizeChoiceBase(string seriesName, string sizeName)
		{
			// Null names are stored as empty strings, and the getters below also return empty for
			// the null fields left by the parameterless constructor.
			this.seriesName = seriesName ?? string.Empty;
			this.sizeName = sizeName ?? string.Empty;
		}


		protected NominalThreadStandardSizeChoiceBase()
		{
			seriesName = null;
			sizeName = null;
		}

		public override NominalThreadType Type
		{
			get { return NominalThreadType.Standard; }
		}


		public string SeriesName
		{
			get { return seriesName ?? string.Empty; }
		}

		public string SizeName
		{
			get { return sizeName ?? string.Empty; }
		}

		public NominalThreadSizeTable NominalThreadSizeTable
		{
			get
			{
				NominalThreadSizeTable result;
				if (NominalThreadSizeTable.TryGetTable(seriesName, out result))
				{
					return result;
				}
				return null;
			}
		}

		/// <summary>
		/// Fails when no table has the series name, which includes a null or empty name, or when
		/// that table has no size with this name.
		/// </summary>
		public bool TryGetMajorDiameter(out double diameter)
		{
			NominalThreadSizeTable table;
			if (!NominalThreadSizeTable.TryGetTable(seriesName, out table))
			{
				return TryGetHelper.Failed(out diameter);
			}

			return table.TryGetMajorDiameter(sizeName, out diameter);
		}


		public bool TryGetMinorDiameter(out double diameter)
		{
			NominalThreadSizeTable table;
			if (!NominalThreadSizeTable.TryGetTable(seriesName, out table))
			{
				return TryGetHelper.Failed(out diameter);
			}

			return table.TryGetMinorDiameter(sizeName, out diameter);
		}


		/// <summary>
		/// Reports failure with a zero offset and passes the old fallback data through unchanged.
		/// </summary>
		protected bool Failed(Point3D pointOnNomFace, INominalThreadSizeChoiceFallbackData oldFallbackData, out double signedOffset, out INominalThreadSizeChoiceFallbackData newFallbackData)
		{
			signedOffset = 0;
			newFallbackData = oldFallbackData;

			return false;
		}


		/// <summary>
		/// The radius is the distance from the point to its projection on the axis; for example,
		/// with the axis along z through the origin and the point (3, 4, 0), the projection is the
		/// origin and the radius is 5.
		/// </summary>
		protected static double GetNomFaceRadiusAtPoint(ILine outwardAxis, Point3D pointOnNomFace)
		{
			return (pointOnNomFace - outwardAxis.ProjectPoint(pointOnNomFace).Point).Magnitude;
		}

		public override bool Equals(INominalThreadSizeChoice other)
		{
			if (!base.Equals(other))
			{
				return false;
			}

			var rtSizeChoice = other as NominalThreadStandardSizeChoiceBase;
			if (rtSizeChoice == null)
			{
				return false;
			}

			return seriesName == rtSizeChoice.seriesName && sizeName == rtSizeChoice.sizeName;
		}

		public override int GetHashCode()
		{
			// The size hash is multiplied by 17 so that swapping the two names gives a different
			// hash.
			return base.GetUnknownDataHashCode() ^ SeriesName.GetHashCode() ^ 17 * SizeName.GetHashCode();
		}

		protected override StringFormat StringFormat
		{
			get
			{
				try
				{
					StringFormat sf = base.StringFormat;
					sf.AddStatement(SeriesName);
					sf.AddStatement(SizeName);

					return sf;
				}
				catch (Exception)
				{
					return new StringFormat(this);
				}
			}
		}
	}
}
