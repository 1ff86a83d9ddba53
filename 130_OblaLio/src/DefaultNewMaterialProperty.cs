/*
 * Pairs a material property key with a display name and a unit category; MaterialProperty builds
 * its static catalogue from these entries, keyed by Property.
 */
namespace OblaLio
{
	public class DefaultNewMaterialProperty
	{
		public string property;
		public string name;
		public MaterialUnitType unitType;

		public DefaultNewMaterialProperty(string property, string name, MaterialUnitType unitType)
		{
			this.name = name;
			this.unitType = unitType;
			this.property = property;
		}

		public string Property
		{
			get { return property; }
		}

		public string Name
		{
			get { return name; }
		}

		public MaterialUnitType UnitType
		{
			get { return unitType; }
		}
	}
}
