using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// User-defined line style held as a definition. It has no dash pattern yet: lines always draw
	/// as a single solid chain.
	/// </summary>
	public class CustomLineStyleDef : Definition, ICustomLineStyleDef, ILineStyle, IHasName, IEquatable<ILineStyle>, IDefinition, ICloneable
	{
		private string _name;        

		// Constructors
		public CustomLineStyleDef(IDefinition parent, string name)
			: base(parent)
		{
			Argument.IsNotNull("name", name);
			_name = name;
		}

		/// <summary>
		/// The copy is built from base(other) and takes the name of the original.
		/// </summary>
		protected CustomLineStyleDef(CustomLineStyleDef other)
			: base(other) { _name = other._name; }

		// ICustomLineStyleDef members
		protected ICustomLineStyleDef ICustomLineStyleDef
		{
			get { return this; }
		}

		ICustomLineStyle ICustomLineStyleDef.GetEvaluation(IEvalContext context)
		{
			return (ICustomLineStyle)((IDefinition)this).GetEvaluation(context);
		}

		IPresentationDef ICustomLineStyleDef.Parent
		{
			get { return (IPresentationDef)((IDefinition)this).Parent; }
		}

		// IDefinition members
		public sealed override IDefinition Clone()
		{
			return new CustomLineStyleDef(this);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new CustomLineStyle(context, this);
		}

		// CustomLineStyleDef members

		override public String ToString()
		{
			return _name;
		}

		public string Name
		{
			get { return _name; }
			set
			{
				if (_name == value)
					return;

				// Backup is called before the change so the previous name can be restored.
				base.Backup();
				_name = value;
			}
		}

		/// <param name="lineWeightEnabled">Determine whether to multiple all dash dimensions by lineWidth</param>
		public ICollection<ICollection<Point3D[]>> GetLineChains(Direction dirZ, Point3D[] polyline, Boolean lineWeightEnabled, Double lineWidth, Double trimBack, Double? secondaryLineWeight, DashedLineEndType endType, DashedLineEndType? alternativeEnding)
		{
			// lineWeightEnabled, lineWidth, trimBack and the end types are all ignored; the
			// polyline comes back unchanged as one chain.
			return new Point3D[][][] { new Point3D[][] { polyline } };
		}

		#region interface implementation

		LineStyleId ILineStyle.StyleId
		{
			// A new id object is created on each access, tied to this definition's Id.
			get { return new CustomLineStyleId(Id); }
		}

		/// <summary>If true, the line style is not applicable to custom entities</summary>
		public bool IsReadOnly { get { return false; } }

		/// <summary>Determine whether to multiple all dash dimensions by lineWidth</summary>
		public bool IsContinuous { get { return false; } }

		public Boolean HasSimplifiedAppearance { get { return false; } }

		public Boolean Equals(ILineStyle other)
		{
			return LineStyle.LineStylesAreEqual(this, other);
		}
		#endregion
	}
}
