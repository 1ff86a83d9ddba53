/*
 * Stores the settings of one sheet-metal corner relief: a nullable relief type, a nullable
 * reference type and up to six optional sizes. The sizes are not held in fields; each size
 * property reads and writes an entry of a private dictionary keyed by parameter kind, so an absent
 * entry reads as null. Four constructors fill that dictionary: one copies another instance, one
 * takes explicit values, one takes default sizes from the user's sheet-metal settings, and one
 * takes the parameter entries of an existing corner relief.
 */
using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
	public class SheetMetalCornerReliefInfo
	{
		/// <summary>
		/// Copies through the six size properties, so only those kinds reach the new dictionary,
		/// each rewrapped as a new length value; other parameter kinds in the source and
		/// BeEditingDiameter are not copied. A null source throws.
		/// </summary>
		public SheetMetalCornerReliefInfo(SheetMetalCornerReliefInfo other)
		{
			ReliefType = other.ReliefType;
			ReferenceType = other.ReferenceType;
			Offset = other.Offset;
			Diameter = other.Diameter;
			Width = other.Width;
			L1 = other.L1;
			L2 = other.L2;
			Height = other.Height;
		}

		/// <summary>
		/// What is not given stays null: the type alone (API V19's default relief) carries no sizes.
		/// </summary>
		public SheetMetalCornerReliefInfo(SheetMetalCornerReliefType? reliefType, SheetMetalReliefReferenceType? referenceType = null, double? offset = null, double? diameter = null, double? width = null, double? length1 = null, double? length2 = null, double? height = null)
		{
			this.ReliefType = reliefType;
			this.ReferenceType = referenceType;
			this.Offset = offset;
			this.Diameter = diameter;
			this.Width = width;
			this.L1 = length1;
			this.L2 = length2;
			this.Height = height;
		}

		/// <summary>
		/// A call with exactly two arguments binds here rather than to the overload with optional
		/// parameters, because C# prefers the candidate that needs no defaults filled in; so two
		/// arguments get settings-based sizes, not nulls.
		/// </summary>
		public SheetMetalCornerReliefInfo(SheetMetalCornerReliefType? reliefType, SheetMetalReliefReferenceType? referenceType)
		{
			ReliefType = reliefType;
			ReferenceType = referenceType;

			// With no relief type, every size stays null and the settings are never read.
			if (!ReliefType.HasValue)
				return;

			SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;

			double? diameter = settings.DefaultCornerReliefDiameter;
			double? width = settings.DefaultCornerReliefWidth;
			double? height = settings.DefaultCornerReliefHeight;

			// Each type gets only the sizes its shape uses, and the settings' width and height are
			// reused under other names. For example, Rectangular stores the default width as L1
			// and the default height as L2, and Diagonal stores the default width as L1. Types not
			// listed here get no sizes.
			switch (ReliefType.Value)
			{
				case SheetMetalCornerReliefType.Smooth:
					Diameter = diameter;
					break;
				case SheetMetalCornerReliefType.Circular:
					Diameter = diameter;
					break;
				case SheetMetalCornerReliefType.Oblong:
					Diameter = diameter;
					break;
				case SheetMetalCornerReliefType.Diagonal:
					L1 = width;
					break;
				case SheetMetalCornerReliefType.Square:
					Width = width;
					break;
				case SheetMetalCornerReliefType.Triangular:
					Width = width;
					Height = height;
					break;
				case SheetMetalCornerReliefType.Rectangular:
					L1 = width;
					L2 = height;
					break;
				case SheetMetalCornerReliefType.LaserEdge:
					Diameter = diameter;
					break;
				case SheetMetalCornerReliefType.LaserSymmetric:
					Diameter = diameter;
					break;
				case SheetMetalCornerReliefType.Punch:
					Diameter = diameter;
					break;
			}
		}

		/// <summary>
		/// The size getters cast each shared entry to a numeric value, so an entry under a size
		/// kind that is not numeric makes that getter throw. A null corner throws.
		/// </summary>
		public SheetMetalCornerReliefInfo(ISheetMetalCornerRelief corner)
		{
			ReliefType = corner.Type;
			ReferenceType = corner.Reference;

			// Copies every parameter kind the corner supplies, including kinds without a property
			// here; entries are shared rather than cloned. A kind with two names (Length is Width)
			// comes twice and is set once.
			foreach (SheetMetalCornerReliefParameterType parameterType in System.Enum.GetValues(typeof(SheetMetalCornerReliefParameterType)))
				if (corner.Parameters.TryGetValue(parameterType, out ISheetMetalObjectParameterValue parameterValue))
					parameterMap[parameterType] = parameterValue;
		}

		public SheetMetalCornerReliefType? ReliefType { get; set; }

		public SheetMetalReliefReferenceType? ReferenceType { get; set; }

		public double? Offset
		{
			get
			{
				// A missing entry gives null; a present entry must be numeric, or the cast throws.
				if (parameterMap.TryGetValue(SheetMetalCornerReliefParameterType.Offset, out ISheetMetalObjectParameterValue valueProvider))
					return ((ISheetMetalObjectNumericParameterValue)valueProvider).Value;
				return null;
			}

			set
			{
				// Every size setter follows this pattern. It removes first because Dictionary.Add
				// throws on an existing key. Setting null therefore just clears the entry, and
				// setting a value always replaces it with a new length value.
				if (parameterMap.ContainsKey(SheetMetalCornerReliefParameterType.Offset))
					parameterMap.Remove(SheetMetalCornerReliefParameterType.Offset);

				if (value.HasValue)
					parameterMap.Add(SheetMetalCornerReliefParameterType.Offset, new SheetMetalObjectLengthParameterValue(value.Value));
			}
		}

		public double? Diameter
		{
			get
			{
				if (parameterMap.TryGetValue(SheetMetalCornerReliefParameterType.Diameter, out ISheetMetalObjectParameterValue valueProvider))
					return ((ISheetMetalObjectNumericParameterValue)valueProvider).Value;

				return null;
			}
			set
			{
				if (parameterMap.ContainsKey(SheetMetalCornerReliefParameterType.Diameter))
					parameterMap.Remove(SheetMetalCornerReliefParameterType.Diameter);

				if (value.HasValue)
					parameterMap.Add(SheetMetalCornerReliefParameterType.Diameter, new SheetMetalObjectLengthParameterValue(value.Value));
			}
		}

		/// <summary>
		/// A plain flag kept outside the parameter dictionary. It starts false and is set by no
		/// constructor, including the copy constructor.
		/// </summary>
		public bool BeEditingDiameter
		{
			get
			{
				return beEditingDiameter;
			}
			set
			{
				beEditingDiameter = value;
			}
		}

		public double? Width
		{
			get
			{
				if (parameterMap.TryGetValue(SheetMetalCornerReliefParameterType.Width, out ISheetMetalObjectParameterValue valueProvider))
					return ((ISheetMetalObjectNumericParameterValue)valueProvider).Value;
				return null;
			}
			set
			{
				if (parameterMap.ContainsKey(SheetMetalCornerReliefParameterType.Width))
					parameterMap.Remove(SheetMetalCornerReliefParameterType.Width);

				if (value.HasValue)
					parameterMap.Add(SheetMetalCornerReliefParameterType.Width, new SheetMetalObjectLengthParameterValue(value.Value));
			}
		}

		public double? L1
		{
			get
			{
				if (parameterMap.TryGetValue(SheetMetalCornerReliefParameterType.L1, out ISheetMetalObjectParameterValue valueProvider))
					return ((ISheetMetalObjectNumericParameterValue)valueProvider).Value;

				return null;
			}
			set
			{
				if (parameterMap.ContainsKey(SheetMetalCornerReliefParameterType.L1))
					parameterMap.Remove(SheetMetalCornerReliefParameterType.L1);

				if (value.HasValue)
					parameterMap.Add(SheetMetalCornerReliefParameterType.L1, new SheetMetalObjectLengthParameterValue(value.Value));
			}
		}

		public double? L2
		{
			get
			{
				if (parameterMap.TryGetValue(SheetMetalCornerReliefParameterType.L2, out ISheetMetalObjectParameterValue valueProvider))
					return ((ISheetMetalObjectNumericParameterValue)valueProvider).Value;

				return null;
			}
			set
			{
				if (parameterMap.ContainsKey(SheetMetalCornerReliefParameterType.L2))
					parameterMap.Remove(SheetMetalCornerReliefParameterType.L2);

				if (value.HasValue)
					parameterMap.Add(SheetMetalCornerReliefParameterType.L2, new SheetMetalObjectLengthParameterValue(value.Value));
			}
		}

		public double? Height
		{
			get
			{
				if (parameterMap.TryGetValue(SheetMetalCornerReliefParameterType.Height, out ISheetMetalObjectParameterValue valueProvider))
					return ((ISheetMetalObjectNumericParameterValue)valueProvider).Value;

				return null;
			}
			set
			{
				if (parameterMap.ContainsKey(SheetMetalCornerReliefParameterType.Height))
					parameterMap.Remove(SheetMetalCornerReliefParameterType.Height);

				if (value.HasValue)
					parameterMap.Add(SheetMetalCornerReliefParameterType.Height, new SheetMetalObjectLengthParameterValue(value.Value));
			}
		}

		private bool beEditingDiameter = false;
		/// <summary>
		/// The only storage for Offset, Diameter, Width, L1, L2 and Height. It can also hold other
		/// parameter kinds copied from a corner, which no property exposes.
		/// </summary>
		private IDictionary<SheetMetalCornerReliefParameterType, ISheetMetalObjectParameterValue> parameterMap = new Dictionary<SheetMetalCornerReliefParameterType, ISheetMetalObjectParameterValue>();
	}
}
