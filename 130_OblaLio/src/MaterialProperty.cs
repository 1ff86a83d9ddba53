/*
 * Represents one material property: a key, a display name, an optional numeric value and a unit
 * symbol, together with the static tables that link property keys, unit categories and unit
 * symbols. A static constructor fills a symbol-per-category table and a catalogue of known keys
 * before any instance exists. Constructors that get no unit string can therefore derive one from
 * the key through GetUnitType and the symbol table. Text input is parsed into DoubleValue by
 * GetDoubleValue, and Value formats that number back through FormatPropertyValue for display.
 * ConvertToSIUnit separately maps external unit codes to a symbol and a scale factor, and
 * instances sort by key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio;

namespace OblaLio
{
	/// <summary>
	/// All data sits in readonly fields that a constructor sets once; the parameterless constructor
	/// leaves every field at its default, so Prop, Name and UnitString are null and DoubleValue is
	/// empty.
	/// </summary>
	[Serializable]
	public class MaterialProperty : IComparable<MaterialProperty>
	{
		/// <summary>
		/// Lookup key into the defaults catalogue and the only sort key used by CompareTo.
		/// </summary>
		private readonly string prop;
		private readonly string name;
		/// <summary>
		/// Display symbol such as "kg/m^3", either passed in or looked up from the key, and mapped
		/// back to a unit category by GetUnitType.
		/// </summary>
		private readonly string unitString;
		/// <summary>
		/// Every constructor here leaves this null, so the Value getter yields the formatted number
		/// or, with no number, null.
		/// </summary>
		private readonly string value;
		/// <summary>
		/// Null when no number was given or when the given text failed both parse attempts in
		/// GetDoubleValue.
		/// </summary>
		private readonly double? doubleValue;
		/// <summary>
		/// Only stored and exposed; Equals does not compare it.
		/// </summary>
		private readonly bool overwritten;

		/// <summary>
		/// Maps a property key to its catalogue entry, matched exactly with the default
		/// case-sensitive comparer, so spaces inside or around a key are significant.
		/// </summary>
		private static readonly IDictionary<string, DefaultNewMaterialProperty> defaults;
		/// <summary>
		/// Holds one symbol per unit category; GetUnitString indexes it directly, so every category
		/// used in the catalogue needs an entry here or construction throws KeyNotFoundException.
		/// </summary>
		private static readonly IDictionary<MaterialUnitType, string> standardUnitSymbols;

		public MaterialProperty()
		{
		}

		/// <summary>
		/// Parses the text into DoubleValue and derives the symbol from the key, e.g. prop
		/// "General.Density.Mass" with "7850" gives 7850 and "kg/m^3"; text that fails to parse
		/// leaves no value.
		/// </summary>
		public MaterialProperty(string prop, string name, string value, bool overwritten) : this()
		{
			this.prop = prop;
			this.name = name;
			this.value = null;
			this.overwritten = overwritten;
			this.doubleValue = this.GetDoubleValue(value);
			this.unitString = GetUnitString(prop);
		}

		/// <summary>
		/// Takes the number as given and derives the symbol from the key; an unknown key maps to
		/// MaterialUnitType.None and so to the empty symbol.
		/// </summary>
		public MaterialProperty(string prop, string name, double? value, bool overwritten) :
			this()
		{
			this.prop = prop;
			this.name = name;
			this.overwritten = overwritten;
			this.doubleValue = value;
			this.value = null;
			this.unitString = GetUnitString(prop);
		}

		/// <summary>
		/// Same parsing as the text constructor, but keeps the caller's unit string instead of
		/// consulting the catalogue.
		/// </summary>
		public MaterialProperty(string prop, string name, string unitString, string value, bool overwritten) :
			this()
		{
			this.prop = prop;
			this.name = name;
			this.unitString = unitString;
			this.value = null;
			this.overwritten = overwritten;
			this.doubleValue = this.GetDoubleValue(value);
		}

		public MaterialProperty(string prop, string name, string unitString, double? value, bool overwritten) :
			this()
		{
			this.prop = prop;
			this.name = name;
			this.unitString = unitString;
			this.overwritten = overwritten;
			this.doubleValue = value;
			this.value = null;
		}

		/// <summary>
		/// Copies every field; when the source has no number it re-parses the source's text field,
		/// which every constructor here leaves null, so the copy's DoubleValue is null as well.
		/// </summary>
		public MaterialProperty(MaterialProperty other) : this()
		{
			this.prop = other.prop;
			this.name = other.name;
			this.unitString = other.unitString;
			this.value = null;
			this.overwritten = other.overwritten;
			if (other.doubleValue != null)
			{
				this.doubleValue = other.doubleValue;
			}
			else
			{
				this.doubleValue = this.GetDoubleValue(other.value);
			}
		}

		/// <summary>
		/// Builds a value-less entry whose key equals its name, flagged as overwritten, with its
		/// symbol taken from the catalogue entry for that name.
		/// </summary>
		public MaterialProperty(string name)
		{
			this.name = name;
			this.value = null;
			this.overwritten = true;
			this.prop = name;
			this.doubleValue = null;
			this.unitString = GetUnitString(prop);
		}

		public MaterialProperty Clone()
		{
			return new MaterialProperty(this);
		}

		/// <summary>
		/// The static dictionaries are returned as the live instances, so a caller that adds or
		/// removes entries changes lookups for every MaterialProperty.
		/// </summary>
		public static IDictionary<MaterialUnitType, string> UnitSymbols
		{
			get { return standardUnitSymbols; }
		}

		public static IDictionary<string, DefaultNewMaterialProperty> DefaultNewMaterialProperties
		{
			get { return defaults; }
		}

		public string Prop
		{
			get { return this.prop; }
		}

		public string Name
		{
			get { return this.name; }
		}

		public string UnitString
		{
			get { return this.unitString; }
		}

		/// <summary>
		/// The number, when present, is formatted through FormatPropertyValue; otherwise the text
		/// field is returned, which is null in practice.
		/// </summary>
		public string Value
		{
			get
			{
				if (DoubleValue != null)
				{
					return this.FormatPropertyValue(this.DoubleValue);
				}

				return this.value;
			}
		}

		public double? DoubleValue
		{
			get { return doubleValue; }
		}

		public bool Overwritten
		{
			get { return this.overwritten; }
		}

		/// <summary>
		/// Joins value and symbol with one space, e.g. "7850 kg/m^3"; with no number and an empty
		/// symbol the result is a single space.
		/// </summary>
		public string FullValue
		{
			get { return this.Value + " " + this.UnitString; }
		}

		/// <summary>
		/// Recomputed on each read; a stored "kg/m^3" maps back to Density through the symbol
		/// table.
		/// </summary>
		public MaterialUnitType UnitType
		{
			get
			{
				return GetUnitType(this.Prop, UnitString);
			}
		}

		/// <summary>
		/// Resolves a category in three steps: an empty symbol falls back to the catalogue entry
		/// for the key; a symbol that Enum.TryParse accepts as a MaterialUnitType name or number is
		/// used directly; any other symbol is reverse-looked-up in the standard symbol table.
		/// Unmatched cases give None, e.g. "g/cm^3" from ConvertToSIUnit is not in the table and
		/// yields None.
		/// </summary>
		public static MaterialUnitType GetUnitType(string prop, string unitString)
		{
			MaterialUnitType unitType;
			if (string.IsNullOrEmpty(unitString))
			{
				DefaultNewMaterialProperty defaultProperty;
				if (defaults.TryGetValue(prop, out defaultProperty))
				{
					return defaultProperty.UnitType;
				}
				else
				{
					return MaterialUnitType.None;
				}
			}
			else if(Enum.TryParse(unitString, out unitType))
			{
				return unitType;
			}
			else
			{
				// The symbols in the table are all distinct, so the dictionary's enumeration order
				// never decides which category matches.
				foreach(var pair in standardUnitSymbols)
				{
					if(pair.Value == unitString)
					{
						return pair.Key;
					}
				}

				return MaterialUnitType.None;
			}
		}

		/// <summary>
		/// Compares name, key, formatted value, number and unit symbol in turn; this overload does
		/// not override object.Equals or GetHashCode.
		/// </summary>
		public bool Equals(MaterialProperty other)
		{
			// other must be non-null, because its members are read without a check.
			if (this.name != other.Name)
				return false;

			if (this.prop != other.Prop)
				return false;

			// Value is formatted from doubleValue, so equal numbers always pass here. Two numbers
			// that format alike, such as values that agree to four decimals in exponent form, are
			// still told apart by the next check.
			if (this.Value != other.Value)
				return false;

			if (this.doubleValue != other.DoubleValue)
				return false;

			if (this.UnitString != other.UnitString)
				return false;

			return true;
		}

		/// <summary>
		/// Orders by key with culture-sensitive string comparison.
		/// </summary>
		public int CompareTo(MaterialProperty other)
		{
			// A null argument compares equal instead of sorting before or after.
			if (other == null)
				return 0;
			return this.prop.CompareTo(other.Prop);
		}

		/// <summary>
		/// Runs once before the type is first used, so both tables exist before any instance
		/// constructor calls GetUnitString.
		/// </summary>
		static MaterialProperty()
		{
			standardUnitSymbols = new Dictionary<MaterialUnitType, string>()
			{
				{MaterialUnitType.None, ""},
				{MaterialUnitType.InverseTemperature, "1/deg C"},
				{MaterialUnitType.Pressure, "Pa"},
				{MaterialUnitType.ElectricalConductivity, "A/V-m"},
				{MaterialUnitType.Viscosity, "N-s/m^2"},
				{MaterialUnitType.HeatConductivity, "W/m-K"},
				{MaterialUnitType.HeatCapacity, "J/kg-deg C"},
				{MaterialUnitType.Density, "kg/m^3"},
				{MaterialUnitType.WeightDensity, "N/m^3"},
				{MaterialUnitType.Percentage, "%"}
			};

			// ToDictionary keys the catalogue by Property and throws ArgumentException on a
			// duplicate key. That would make the type initializer fail, and every later use of
			// MaterialProperty would then throw TypeInitializationException.
			defaults = new[]
			           	{
							new DefaultNewMaterialProperty ("Anisotropic.A1","A1 (Thermal Expansion Coefficient)",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Anisotropic.A2","A2",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Anisotropic.A3","A3",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Anisotropic.A4","A4",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Anisotropic.A5","A5",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Anisotropic.A6","A6",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Electrostat.Conduct.X","Electrical Conduction in the x direction",MaterialUnitType.ElectricalConductivity),
new DefaultNewMaterialProperty ("Electrostat.Conduct.Y","Electrical Conduction in the y direction",MaterialUnitType.ElectricalConductivity),
new DefaultNewMaterialProperty ("Electrostat.Conduct.Z ","Electrical Conduction in the z direction",MaterialUnitType.ElectricalConductivity),
new DefaultNewMaterialProperty ("Electrostat.Dielectric","Dielectric constant",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Electrostat.Dielectric.X ","Electrical dielectric constant in the x direction",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Electrostat.Dielectric.Y ","Electrical dielectric constant in the y direction",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Electrostat.Dielectric.Z ","Electrical dielectric constant in the z direction",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Electrostat.Iso.Conduct","Electrical Conductivity",MaterialUnitType.ElectricalConductivity),
new DefaultNewMaterialProperty ("Expansion.Iso","Thermal Expansion Coefficient",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Expansion.Ortho.X ","Thermal Expansion along local X Axis",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Expansion.Ortho.Y","Thermal Expansion along local Y Axis",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Expansion.Ortho.Z","Thermal Expansion along local Z Axis",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Expansion.Temp.X ","Thermal Expansion (local X Axis",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Expansion.Temp.Y ","Thermal Expansion (local Y Axis",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Expansion.Temp.Z ","Thermal Expansion (local Z Axis",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Fluid.Infinite.Shear.Viscosity","Infinite Shear Viscosity",MaterialUnitType.Viscosity),
new DefaultNewMaterialProperty ("Fluid.Lower.Limit.Viscosity ","Lower Limit Viscosity",MaterialUnitType.Viscosity),
new DefaultNewMaterialProperty ("Fluid.Upper.Limit.Viscosity","Upper Limit Viscosity",MaterialUnitType.Viscosity),
new DefaultNewMaterialProperty ("Fluid.Viscosity","Dynamic Viscosity",MaterialUnitType.Viscosity),
new DefaultNewMaterialProperty ("Fluid.Zero.Shear.Viscosity","Zero Shear Viscosity",MaterialUnitType.Viscosity),
new DefaultNewMaterialProperty ("General.Density.Mass","Mass Density",MaterialUnitType.Density),
new DefaultNewMaterialProperty ("General.Density.Weight","Weight Density",MaterialUnitType.WeightDensity),
new DefaultNewMaterialProperty ("General.ExternalReference","External Material reference",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Heat.Iso.Conduction","Thermal Conductivity",MaterialUnitType.HeatConductivity),
new DefaultNewMaterialProperty ("Heat.Iso.Cp","Specific Heat",MaterialUnitType.HeatCapacity),
new DefaultNewMaterialProperty ("Heat.Orthotropic.Conduct.X","Conduction Coefficient (local X axis)",MaterialUnitType.HeatConductivity),
new DefaultNewMaterialProperty ("Heat.Orthotropic.Conduct.Y","Conduction Coefficient (local Y axis)",MaterialUnitType.HeatConductivity),
new DefaultNewMaterialProperty ("Heat.Orthotropic.Conduct.Z","Conduction Coefficient (local Z axis)",MaterialUnitType.HeatConductivity),
new DefaultNewMaterialProperty ("Heat.Orthotropic.Cp ","Specific Heat",MaterialUnitType.HeatCapacity),
new DefaultNewMaterialProperty ("Linear.Allow.AW1","Allowable Tensile Stress (local X axis)",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Allow.AW2","Allowable Compressive Stress (local X axis)",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Allow.AW3","Allowable Tensile Stress (local Y axis)",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Allow.AW4","Allowable Compressive Stress (local Y axis)",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Allow.AW5","Allowable Shear Stress (local XY plane)",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Allow.AW8","Allowable Transverse Shear Stress in 1-3 plane",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Allow.AW9","Allowable Transverse Shear Stress in 2-3 plane",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Isotropic.Emodulus","Modulus of Elasticity",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Isotropic.Gmodulus","Shear Modulus of Elasticity",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Isotropic.Poisson","Poisson's Ratio",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Linear.Ortho.Emodulus.X","Modulus of Elasticity - Local X Axis",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Ortho.Emodulus.Y","Modulus of Elasticity - Local Y Axis",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Ortho.Emodulus.Z","Modulus of Elasticity - Local Z Axis",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Ortho.Gmodulus.G12","Shear Modulus of Elasticity of Local 12 plane",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Ortho.Gmodulus.G13","Shear Modulus of Elasticity of Local 13 plane",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Ortho.Gmodulus.G23","Shear Modulus of Elasticity of Local 23 plane",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Ortho.Gt","Transverse Shear Modulus of Elasticity",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Ortho.Poisson.XY","Poisson's ratio for local 12 plane",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Linear.Ortho.Poisson.XZ","Poisson's ratio for local 13 plane",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Linear.Ortho.Poisson.YX","Poisson's ratio for local 21 plane",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Linear.Ortho.Poisson.YZ","Poisson's ratio for local 23 plane",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Linear.Piezo.Gmodulus","Shear Modulus",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Piezo.Poisson","Poisson’s Ratio",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Linear.Temp_Dep.Emodulus.X","Modulus of Elasticity - Local X Axis",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Temp_Dep.Emodulus.Y","Modulus of Elasticity - Local Y Axis",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Temp_Dep.Emodulus.Z","Modulus of Elasticity - Local Z Axis",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Temp_Dep.Gmodulus.XY","Shear Modulus of Elasticity of Local XY plane",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Temp_Dep.Gmodulus.XZ","Shear Modulus of Elasticity of Local XZ plane",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Temp_Dep.Gmodulus.YZ","Shear Modulus of Elasticity of Local YZ plane",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Linear.Temp_Dep.Poisson.XY","Poisson's ratio for local XY plane",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Linear.Temp_Dep.Poisson.XZ","Poisson's ratio for local XZ plane",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Linear.Temp_Dep.Poisson.YZ","Poisson's ratio for local YZ plane",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Nonlinear.Bulk.KLoad","Loading Bulk Modulus",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Nonlinear.Bulk.KUnload ","Unloading Bulk Modulus",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Nonlinear.BulkModulus","Bulk Modulus",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Nonlinear.Creep.Point.a ","Thermal Expansion Coefficient",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Nonlinear.Creep.Point.E","Modulus of Elasticity",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Nonlinear.Creep.Point.v","Poisson's Ratio",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Nonlinear.Hyperfoam.CTE ","Thermal Expansion Coefficient",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Nonlinear.Mooney.Bmodulus","Bulk Modulus of Elasticity",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Nonlinear.Ogden.CTE","Thermal Expansion Coefficient",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Nonlinear.Stress_Strain.Stress","Stress",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Nonlinear.Thermal.Point.a ","Thermal Expansion Coefficient",MaterialUnitType.InverseTemperature),
new DefaultNewMaterialProperty ("Nonlinear.Thermal.Point.E","Modulus of Elasticity",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Nonlinear.Thermal.Point.Sy_virgin","Yield Stress",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Nonlinear.Thermal.Point.v","Poisson's Ratio",MaterialUnitType.None),
new DefaultNewMaterialProperty ("Nonlinear.Variable_Tangent_Moduli.KUnload","Unloading bulk modulus of elasticity",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Nonlinear.vonMises.Elongation","Percent elongation of a 2 in. sample at ultimate stress",MaterialUnitType.Percentage),
new DefaultNewMaterialProperty ("Nonlinear.vonMises.Ultimate","Ultimate von Mises strength criteria",MaterialUnitType.Pressure),
new DefaultNewMaterialProperty ("Nonlinear.vonMises.Yield","Yield Strength in simple tension",MaterialUnitType.Pressure)

			           	}
			           		.ToDictionary(p => p.Property, p => p);
		}

		/// <summary>
		/// Maps a unit code to a display symbol and a factor that converts a value into that
		/// symbol's unit, e.g. "MPa" gives "Pa" and 1e6, so 210000 MPa becomes 2.1e11 Pa. Unknown
		/// codes, null included, pass through unchanged with factor 1. The method only reports the
		/// factor, so callers must apply it themselves.
		/// </summary>
		public static void ConvertToSIUnit(string modelerUnit, out string unitString, out double factor)
		{
			unitString = modelerUnit;
			factor = 1;

			switch (modelerUnit)
			{
				// Codes that only rename keep factor 1, including the density codes whose symbols,
				// such as "g/cm^3", are absent from the standard symbol table.
				case "N_m2":
					unitString = "Pa";
					break;

				case "g_m3":
					unitString = "g/m^3";
					break;

				case "g_cm3":
					unitString = "g/cm^3";
					break;

				case "g_mm3":
					unitString = "g/mm^3";
					break;

				case "kg_m3":
					unitString = "kg/m^3";
					break;

				case "kg_cm3":
					unitString = "kg/cm^3";
					break;

				case "kg_mm3":
					unitString = "kg/mm^3";
					break;

				case "_Kdeg":
					unitString = "1/deg C";
					break;

				case "W_m_Kdeg":
					unitString = "W/m-K";
					break;

				// Per-Celsius and per-Kelvin codes both map to W/m-K with factor 1, because a
				// one-degree step is the same size on both scales.
				case "W_m-C":
					unitString = "W/m-K";
					break;

				case "W_m-K":
					unitString = "W/m-K";
					break;

				case "J_kg_Kdeg":
					unitString = "J/kg-deg C";
					break;

				// 1 J/g equals 1000 J/kg, hence the factor 1000.
				case "J_g-C":
					unitString = "J/kg-deg C";
					factor = 1000;
					break;
				// A per-degree micro-strain code scales by 1e-6, e.g. 12 becomes 1.2e-5 1/deg C.
				case "micro_m_m-C":
					unitString = "1/deg C";
					factor = 1e-6;
					break;

				case "KPa":
					unitString = "Pa";
					factor = 1000;
					break;

				case "MPa":
					unitString = "Pa";
					factor = 1000 * 1000;
					break;

				case "GPa":
					unitString = "Pa";
					factor = 1000 * 1000 * 1000;
					break;

				default:
					unitString = modelerUnit;
					break;
			}
		}

		/// <summary>
		/// Tries a strict invariant-culture parse first, which accepts surrounding blanks, a
		/// leading sign, a period and an exponent but no thousands separators, e.g. "2.1e11" or
		/// "-0.3"; null input gives null.
		/// </summary>
		private double? GetDoubleValue(string value)
		{
			if (value == null)
			{
				return null;
			}

			double conv;

			var styles = NumberStyles.Float;
			if (double.TryParse(value, styles, CultureInfo.InvariantCulture, out conv))
			{
				return conv;
			}

			// The fallback keeps signs, exponent letters, digits and the current culture's decimal
			// separator, and turns every other character into that separator. In a comma culture
			// "7,85" fails the first parse and becomes 7.85 here. In a period culture "200 GPa"
			// becomes "200...." and fails, giving null. Empty or blank text gives an empty string
			// and null.
			string str = string.Empty;
			// Only the first character of the current separator is used.
			char decimalPoint = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
			var trimmedVal = value.Trim();
			for (int i = 0; i < trimmedVal.Length; i++)
			{
			    var chAt = trimmedVal[i];
				switch (chAt)
				{
					// Signs and exponent letters are kept wherever they occur; the final parse
					// rejects any that are misplaced.
					case '+':
					case '-':
					case 'E':
					case 'e':
						str += chAt.ToString();
						break;
					default:
						if (char.IsNumber(chAt) || chAt == decimalPoint)
							str += chAt.ToString();
						else
							str += decimalPoint.ToString();
						break;
				}
			}

			// This overload parses with the current culture and the Float plus AllowThousands
			// styles.
			if (double.TryParse(str, out conv))
			{
				return conv;
			}

			return null;
		}

		/// <summary>
		/// Renders the number with the current culture's "G" format and switches to an exponent
		/// format when that text would not fit the nine-character entry that the inline comments
		/// describe; null gives an empty string.
		/// </summary>
		private string FormatPropertyValue(double? doubleValue)
		{
			if (doubleValue == null)
				return string.Empty;

			// "G" follows the current culture, so it emits the same separator that is searched for
			// below.
			var strValue = doubleValue.Value.ToString("G");

			// Keeps only the digits, leaving out the sign, the separator and exponent characters;
			// only the last branch uses this count.
			var numPart = new string(strValue.Where(char.IsDigit).ToArray());
			int decIndex = strValue.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
			// The branches, traced with a period separator, run in this order. No separator and
			// over nine characters: 210000000000 gives "2.1000E+11". Separator at index nine or
			// later: 1234567890.5 gives "1.2346E+9". More than eight characters after the
			// separator: 0.123456789. More than nine digits overall: 12345.6789012, which has
			// twelve. Anything else, such as 7850, 0.25 or "1E+20", keeps the "G" text.
			if (decIndex < 0)
			{
				if (strValue.Length > 9)
				{
					// scientific notation
					strValue = doubleValue.Value.ToString("0.0000E+0");
				}
			}
			else if (decIndex >= 9)
			{
				// scientific notation
				strValue = doubleValue.Value.ToString("0.0000E+0");
			}
			else if ((strValue.Length - (decIndex + 1)) > 8)
			{
				// user can enter only 9 chars so if user wants to enter decimal part of 
				// more of 9 digits, round the value in the textbox
				strValue = doubleValue.Value.ToString("000.0000E+0");
			}
			else if (numPart.Length > 9)
			{
				// For very low numbers, because of the way floating point numbers are comming from core possible values are
				// 00000000.4997867012795195
				// 00000000.49978670127951947
				// So value 00000000.4997867012795195 is hard to enter, for this numbers set the scientific view
				strValue = doubleValue.Value.ToString("0000.0000E+0");
			}

			return strValue;
		}

		/// <summary>
		/// Looks up the key's catalogue category and returns its symbol, e.g. "Heat.Iso.Cp" gives
		/// "J/kg-deg C"; an unknown key maps to None and so to the empty symbol.
		/// </summary>
		private string GetUnitString(string propName)
		{
			var unitType = GetUnitType(propName, string.Empty);
			return UnitSymbols[unitType];
		}
	}
}
