using System;
using DB = OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
	/// <summary>
	/// Specifies and controls the appearance of corner reliefs created in sheet metal components.
	/// </summary>
	[Serializable]
	public abstract class CornerReliefSetting
	{
		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The corner relief type.</value>
		public abstract CornerReliefType Type { get; }

		/// <summary>
		/// Writes this relief as the default corner relief in the sheet-metal settings.
		/// </summary>
		internal abstract void Set(UserSettings settings);

		/// <summary>
		/// Sets the type and clears diameter, width and height. A dimension from an earlier relief
		/// type therefore never stays behind, and subclasses must call this before writing their
		/// own dimensions or those values are cleared.
		/// </summary>
		protected void InitializeUserSettingsValues(UserSettings settings)
		{
			OblaLio.SheetMetalSettings sheetMetalSettings = settings.SheetMetalSettings;
			sheetMetalSettings.DefaultCornerReliefType = Type.ToInternal();
			// Null means no dimension is stored for this relief.
			sheetMetalSettings.DefaultCornerReliefDiameter = null;
			sheetMetalSettings.DefaultCornerReliefWidth = null;
			sheetMetalSettings.DefaultCornerReliefHeight = null;
		}
	}

	/// <summary>
	/// Used to specify a corner relief setting based on a diameter property. Diameteric reliefs
	/// specify the diameter of a circle in which the relief fits.
	/// </summary>
	[Serializable]
	public abstract class DiametericReliefSetting : CornerReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DiametericReliefSetting"/> class with specified diameter length.
		/// </summary>
		/// <param name="diameter">The diameter.</param>
		protected DiametericReliefSetting(double? diameter)
		{
			// A null diameter skips validation and is stored as null. Only a supplied value must
			// be a positive length.
			if (diameter.HasValue)
			{
				Argument.LengthIsPositive("diameter", diameter.Value);
			}
			// Only set here, so the value checked in the constructor is the one Set writes.
			Diameter = diameter;
		}

		/// <summary>
		/// Gets the diameter of the corner relief.
		/// </summary>
		/// <value>The diameter of the corner relief.</value>
		public double? Diameter { get; private set; }

		/// <summary>
		/// Shared by every diameter-based relief type: only the diameter is written, and width and
		/// height stay cleared.
		/// </summary>
		internal override void Set(UserSettings settings)
		{
			// Must run first, because it nulls DefaultCornerReliefDiameter.
			InitializeUserSettingsValues(settings);
			settings.SheetMetalSettings.DefaultCornerReliefDiameter = Diameter;
		}
	}

	/// <summary>
	/// A filled type relief uses the full thickness of the material.
	/// </summary>
	[Serializable]
	public class FilledReliefSetting : CornerReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FilledReliefSetting"/> class.
		/// </summary>
		public FilledReliefSetting()
		{
		}

		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The type of corner relief.</value>
		public override CornerReliefType Type
		{
			get { return CornerReliefType.Filled; }
		}

		/// <summary>
		/// Filled has no dimensions, so all three stay null after initialization.
		/// </summary>
		internal override void Set(UserSettings settings)
		{
			InitializeUserSettingsValues(settings);
		}
	}

	/// <summary>
	/// A smooth type relief used to join sheetmetal faces on opposing surfaces (opposite corners).
	/// </summary>
	[Serializable]
	public class SmoothReliefSetting : DiametericReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SmoothReliefSetting"/> class with specified diameter length.
		/// </summary>
		/// <param name="diameter">The diameter.</param>
		public SmoothReliefSetting(double? diameter) : base(diameter)
		{
		}

		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The corner relief type.</value>
		public override CornerReliefType Type
		{
			get { return CornerReliefType.Smooth; }
		}
	}

	/// <summary>
	/// A square type relief used to reduce gaps in sheetmetal corners where adjacent faces meet at 90 degrees.
	/// </summary>
	[Serializable]
	public class SquareReliefSetting : CornerReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SquareReliefSetting"/> class with specified width length.
		/// </summary>
		/// <param name="width">The width.</param>
		public SquareReliefSetting(double? width)
		{
			// A null width is allowed and is stored as null. A supplied width must be a positive
			// length.
			if (width.HasValue)
			{
				Argument.LengthIsPositive("width", width.Value);
			}
			Width = width;
		}

		/// <summary>
		/// Gets the width of the corner relief.
		/// </summary>
		/// <value>The width of the corner relief.</value>
		public double? Width { get; private set; }

		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The corner relief type.</value>
		public override CornerReliefType Type
		{
			get { return CornerReliefType.Square; }
		}

		/// <summary>
		/// Writes only the width, and diameter and height stay cleared. For example, switching from
		/// a triangular relief of width 2 and height 3 to a square one of width 4 leaves width 4
		/// and height null.
		/// </summary>
		internal override void Set(UserSettings settings)
		{
			// Must come before the width is written, since it clears it.
			InitializeUserSettingsValues(settings);
			settings.SheetMetalSettings.DefaultCornerReliefWidth = Width;
		}
	}

	/// <summary>
	/// A circular type relief produces a circular shape in the corner of a sheetmetal component.
	/// </summary>
	[Serializable]
	public class CircularReliefSetting : DiametericReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CircularReliefSetting"/> class with specified diameter length.
		/// </summary>
		/// <param name="diameter">The diameter.</param>
		public CircularReliefSetting(double? diameter) : base(diameter)
		{
		}

		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The corner relief type.</value>
		public override CornerReliefType Type
		{
			get { return CornerReliefType.Circular; }
		}
	}

	/// <summary>
	/// A triangular type relief produces triangular shape in the corner of a sheetmetal component.
	/// </summary>
	[Serializable]
	public class TriangularReliefSetting : CornerReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TriangularReliefSetting"/> class with specified width and height lengths.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		public TriangularReliefSetting(double? width, double? height)
		{
			// Each dimension is checked on its own, so one may be null while the other is given.
			if (width.HasValue)
			{
				Argument.LengthIsPositive("width", width.Value);
			}
			if (height.HasValue)
			{
				Argument.LengthIsPositive("height", height.Value);
			}
			Width = width;
			Height = height;
		}

		/// <summary>
		/// Gets the width of the corner relief.
		/// </summary>
		/// <value>The width of the corner relief.</value>
		public double? Width { get; private set; }

		/// <summary>
		/// Gets the height of the corner relief.
		/// </summary>
		/// <value>The height of the corner relief.</value>
		public double? Height { get; private set; }

		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The corner relief type.</value>
		public override CornerReliefType Type
		{
			get { return CornerReliefType.Triangular; }
		}

		internal override void Set(UserSettings settings)
		{
			// Runs first to clear the diameter left by any earlier diameter-based relief, then
			// writes both dimensions, either of which may be null.
			InitializeUserSettingsValues(settings);
			settings.SheetMetalSettings.DefaultCornerReliefWidth = Width;
			settings.SheetMetalSettings.DefaultCornerReliefHeight = Height;
		}
	}

	/// <summary>
	/// A rectangular type corner relief produces rectangular shape in the corner of a sheetmetal component.
	/// </summary>
	[Serializable]
	public class RectangularReliefSetting : CornerReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RectangularReliefSetting"/> class with specified width and height lengths.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		public RectangularReliefSetting(double? width, double? height)
		{
			// Same rule as the triangular relief: each dimension may be null, and a supplied value
			// must be a positive length.
			if (width.HasValue)
			{
				Argument.LengthIsPositive("width", width.Value);
			}
			if (height.HasValue)
			{
				Argument.LengthIsPositive("height", height.Value);
			}
			Width = width;
			Height = height;
		}
		
		/// <summary>
		/// Gets the width of the corner relief.
		/// </summary>
		/// <value>The width of the corner relief.</value>
		public double? Width { get; private set; }

		/// <summary>
		/// Gets the height of the corner relief.
		/// </summary>
		/// <value>The height of the corner relief.</value>
		public double? Height { get; private set; }

		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The corner relief type.</value>
		public override CornerReliefType Type
		{
			get { return CornerReliefType.Rectangular; }
		}

		internal override void Set(UserSettings settings)
		{
			// Clears all dimensions first, then writes width and height. The diameter stays null.
			InitializeUserSettingsValues(settings);
			settings.SheetMetalSettings.DefaultCornerReliefWidth = Width;
			settings.SheetMetalSettings.DefaultCornerReliefHeight = Height;
		}
	}

	/// <summary>
	/// An oblong type corner relief produces an obolong (oval) in the corner of a sheetmetal component.
	/// </summary>
	[Serializable]
	public class OblongReliefSetting : DiametericReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OblongReliefSetting"/> class with specified diameter length.
		/// </summary>
		/// <param name="diameter">The diameter.</param>
		public OblongReliefSetting(double? diameter)
			: base(diameter)
		{
		}

		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The corner relief type.</value>
		public override CornerReliefType Type
		{
			get { return CornerReliefType.Oblong; }
		}
	}

	/// <summary>
	/// A diagonal type of corner relief used to reduce gaps in sheetmetal corners where adjacent faces meet at 90 degrees using diagonal.
	/// </summary>
	[Serializable]
	public class DiagonalReliefSetting : CornerReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DiagonalReliefSetting"/> class with specifed width length.
		/// </summary>
		/// <param name="width">The width.</param>
		public DiagonalReliefSetting(double? width)
		{
			// A null width is stored as null, and a supplied width must be a positive length.
			if (width.HasValue)
			{
				Argument.LengthIsPositive("width", width.Value);
			}
			Width = width;
		}

		/// <summary>
		/// Gets the width of the corner relief.
		/// </summary>
		/// <value>The width of the corner relief.</value>
		public double? Width { get; private set; }

		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The type.</value>
		public override CornerReliefType Type
		{
			get { return CornerReliefType.Diagonal; }
		}

		internal override void Set(UserSettings settings)
		{
			// Must precede the width assignment, which it would otherwise reset to null.
			InitializeUserSettingsValues(settings);
			settings.SheetMetalSettings.DefaultCornerReliefWidth = Width;
		}
	}

	/// <summary>
	/// A laser edge type relief produces geometry that is optimal for laser cutting adjoining circular edges.
	/// </summary>
	[Serializable]
	public class LaserEdgeReliefSetting : DiametericReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LaserEdgeReliefSetting"/> class with specified diameter length.
		/// </summary>
		/// <param name="diameter">The diameter.</param>
		public LaserEdgeReliefSetting(double? diameter) : base(diameter)
		{
		}

		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The corner relief type.</value>
		public override CornerReliefType Type
		{
			get { return CornerReliefType.LaserEdge; }
		}
	}

	/// <summary>
	/// A laser symmetric type relief produces geometry that is optimal for laser cutting symmetric circular edges.
	/// </summary>
	[Serializable]
	public class LaserSymmetricReliefSetting : DiametericReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LaserSymmetricReliefSetting"/> class with specified diameter length.
		/// </summary>
		/// <param name="diameter">The diameter.</param>
		public LaserSymmetricReliefSetting(double? diameter) : base(diameter)
		{
		}

		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The corner relief type.</value>
		public override CornerReliefType Type
		{
			get { return CornerReliefType.LaserSymmetric; }
		}
	}

	/// <summary>
	/// Used to fillet bend corners in sheetmetal to create a watertight seal called a hem.
	/// </summary>
	[Serializable]
	public class WatertightReliefSetting : CornerReliefSetting
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WatertightReliefSetting"/> class.
		/// </summary>
		public WatertightReliefSetting()
		{
		}

		/// <summary>
		/// Gets the corner relief type.
		/// </summary>
		/// <value>The corner relief type.</value>
		public override CornerReliefType Type
		{
			get { return CornerReliefType.Watertight; }
		}

		/// <summary>
		/// Watertight has no dimensions. Initialization alone sets the type and clears any
		/// diameter, width or height left from an earlier relief.
		/// </summary>
		internal override void Set(UserSettings settings)
		{
			InitializeUserSettingsValues(settings);
		}
	}
}
