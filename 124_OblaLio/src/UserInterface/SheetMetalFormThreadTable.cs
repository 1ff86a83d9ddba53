using OblaLio.Collections;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Holds the fixed punch parameters for threaded holes, keyed by nominal diameter text.
	/// </summary>
	public class SheetMetalFormThreadTable
	{
		/// <summary>
		/// Gets the singleon instance of the thread table.
		/// </summary>	
		public static SheetMetalFormThreadTable Instance
		{
			get { return Singleton<SheetMetalFormThreadTable>.Instance; }
		}

		/// <summary>
		/// Struct holds all the parameters for a particular diametric size of thread that will be punched
		/// </summary>
		public struct ThreadPunchParameters
		{
			//	Diameter in meters, i.e. 4.2mm is 0.0042
			public Double Size;
			//	Pitch in meters, i.e. 1.4mm is 0.0014
			public Double Pitch;
			//	Array of supported thicknesses of sheet to punch, each given in meters
			public Double[] Thicknesses;

			public ThreadPunchParameters( Double size, Double pitch, Double thicknesses1, Double thicknesses2 )
			{
				Size = size;

				Pitch = pitch;

				// Each size supports exactly two sheet thicknesses, e.g. size "4.2" allows 0.9 mm
				// and 1.3 mm sheet.
				Thicknesses = new Double[2] { thicknesses1, thicknesses2 };
			}
		}

		//	The dictionary that holds, for each thread size, the punch parameters and the sheet thicknesses it supports.
		private readonly Dictionary<String, ThreadPunchParameters> threadPunchTable = new Dictionary<String, ThreadPunchParameters>();

		//	Private constructor.  Create the table with the supported thread sizes.
		private SheetMetalFormThreadTable()
		{
			// Keys must be unique; Dictionary.Add throws on a duplicate, which would fail the
			// singleton's construction.
			threadPunchTable.Add( "3.3", new ThreadPunchParameters( 0.0033, 0.0013, 0.0008, 0.0012 ) );
			threadPunchTable.Add( "3.5", new ThreadPunchParameters( 0.0035, 0.0013, 0.0008, 0.0012 ) );
			threadPunchTable.Add( "3.9", new ThreadPunchParameters( 0.0039, 0.0014, 0.0009, 0.0013 ) );
			threadPunchTable.Add( "4.2", new ThreadPunchParameters( 0.0042, 0.0014, 0.0009, 0.0013 ) );
			threadPunchTable.Add( "4.8", new ThreadPunchParameters( 0.0048, 0.0016, 0.0010, 0.0015 ) );
		}

		/// <summary>
		/// Thread table that has a key of size as a string, i.e. "3.3", and each entry is of the type
		/// ThreadPunchParameters.
		/// </summary>
		public IDictionary<String, ThreadPunchParameters> ThreadPunchTable
		{
			// Callers get a read-only view so the shared singleton table cannot be changed through
			// this property.
			get { return threadPunchTable.AsReadOnly(); }
		}
	}
}
