/*
 * Declares a match control's two sides, high and low. Each side has a collection of topology
 * references, an axis center, and two more collections of doubles named ZVZ and ZVX.
 */
namespace BriveVik.MeshModeler
{
	using OblaLio.ElroNia.ComponentReferences;
	using System.Collections.Generic;

	public interface IMatchControlCollection
	{
		ICollection<IMelmedexTopologyReference> HighMelmedexTopologyReferences
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> LowMelmedexTopologyReferences
		{   
			get;
		}

		ICollection<double> HighAxisCenter
		{   
			get;
		}

		ICollection<double> LowAxisCenter
		{   
			get;
		}

		ICollection<double> HighAxisZVZ
		{   
			get;
		}
		ICollection<double> HighAxisZVX
		{   
			get;
		}

		ICollection<double> LowAxisZVZ
		{   
			get;
		}
		ICollection<double> LowAxisZVX
		{   
			get;
		}

		/// <summary>
		/// The Add methods pair one to one with the properties: the geometry methods fill the
		/// reference collections, and the axis methods fill the center, ZVZ and ZVX collections of
		/// the same side.
		/// </summary>
		void AddMatchHighGeometry(ICollection<IMelmedexTopologyReference> highReferences);
		void AddMatchLowGeometry (ICollection<IMelmedexTopologyReference> lowReferences);

		void AddHighAxisCenter(ICollection<double> highCenter);
		void AddLowAxisCenter (ICollection<double> lowCenter);

		void AddHighAxisZVZ(ICollection<double> highZVZ);
		void AddLowAxisZVZ (ICollection<double> lowZVZ );
		void AddHighAxisZVX(ICollection<double> highZVX);
		void AddLowAxisZVX (ICollection<double> lowZVX );
	}
}
