/*
 * Holds a named line style with a description, a dash count and an array of dash values, all set
 * once by the constructor and exposed read-only.
 */
namespace OblaLio.Annotations {
	internal struct AutoCADLineStyle {
		public AutoCADLineStyle(string name, string description, int numDashes, double[] dashes) {
			this.name = name;
			this.description = description;
			this.numDashes = numDashes;
			// The array reference is kept as passed, not copied.
			this.dashes = dashes;
		}

		public string Name {get {return name;}}
		public string Description {get {return description;}}
		public int NumDashes {get {return numDashes;}}
		public double[] Dashes {get {return dashes;}}

		private string name;
		private string description;
		private int numDashes;
		private double[] dashes;
	}
}
