/*
 * Holds the shape of a thread size table as it is written to and read from XML: a units string,
 * the flag for showing the thread designation in diameter dimensions, and the array of sizes. The
 * table's Save fills one from a rescaled copy through the internal constructor, and its loader
 * copies the three values back out.
 */
namespace OblaLio
{
	#region Using

	using System;
	using System.Xml.Serialization;

	#endregion // Using


	[Serializable, XmlRoot("ThreadSizeTable", Namespace = NominalThreadSizeTable.NominalThreadSizeTableNamespace)]
	public class NominalThreadSizeTableProxy
	{
		private string units;
		private bool showThreadDesignationInDiameterDimension;
		private NominalThreadSize[] threadSizes;

		internal NominalThreadSizeTableProxy(string units,
			NominalThreadSize[] threadSizes, bool showThreadDesignationInDiameterDimension)
		{
			this.units = units;
			this.threadSizes = threadSizes;
			this.showThreadDesignationInDiameterDimension = showThreadDesignationInDiameterDimension;
		}


		/// <summary>
		/// Leaves every field at its default, so that the serializer can create an instance before
		/// it sets the properties.
		/// </summary>
		protected internal NominalThreadSizeTableProxy()
		{
		}


		public string Units
		{
			get { return units; }
			set { units = value; }
		}

		public bool ShowThreadDesignationInDiameterDimension
		{
			get { return showThreadDesignationInDiameterDimension; }
			set { showThreadDesignationInDiameterDimension = value; }
		}

		public NominalThreadSize[] ThreadSizes
		{
			get { return threadSizes; }
			set { threadSizes = value; }
		}
	}
}
