/*
 * Holds fillet-weld data: the shared weld values plus a trajectory length, a side count and an
 * all-around flag. On save it appends these three values and points restore at FilletWeldData_v1.
 * On restore the proxy creates an empty instance and then hands itself to SetObjectData, which
 * copies the stored fillet values and the shared values into it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Modeler
{
	[Serializable]
	public class FilletWeldData : AWeldData
	{
		internal double trajectoryLength;
		internal int sides;
		internal bool allAround;

		/// <summary>
		/// Passes the lists to the base constructor, which copies them.
		/// </summary>
		internal FilletWeldData(IList<ITopology> entities, IList<ITrimmedCurve> curves ) :
			base(entities, curves)
		{
		}

		/// <summary>
		/// Copies the fillet values after the base copy has taken the shared fields; Clone relies
		/// on this.
		/// </summary>
		public FilletWeldData(FilletWeldData other):base(other)
		{
			this.trajectoryLength = other.trajectoryLength;
			this.sides = other.sides;
			this.allAround = other.allAround;
		}

		/// <summary>
		/// Leaves sides at 0, trajectoryLength at 0 and allAround false.
		/// </summary>
		internal FilletWeldData() { }

		protected internal FilletWeldData(IDeserializationProxy proxy) : base(proxy)
		{
		}

		public override WeldType Type { get { return WeldType.Fillet; } }
		public double TrajectoryLength { get { return trajectoryLength; } }
		public int NumberOfSides { get { return sides; } }
		/// <summary>
		/// Has no setter in this class, so it changes only through the copy constructor or a
		/// restore.
		/// </summary>
		public bool AllAround { get { return allAround; } }
		public void SetTrajectoryLength(double value) { trajectoryLength = value; }
		public void SetNumberOfSides(int value) { sides = value; }

		protected override void GetObjectDataImpl(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("trajectoryLength", trajectoryLength);
			info.AddValue("sides", sides);
			info.AddValue("allAround", allAround);
			// Restore then builds a FilletWeldData_v1 proxy instead of this type, and that proxy
			// reads back the keys written above.
			DeserializationProxy.SetType(info, typeof(FilletWeldData_v1));
		}

		public override AWeldData Clone()
		{
			return new FilletWeldData(this);
		}

		internal void SetObjectData(FilletWeldData_v1 data)
		{
			this.trajectoryLength = data.trajectoryLength;
			this.sides = data.sides;
			this.allAround = data.allAround;
			this.SetObjectDataBase(data);
		}

		/// <summary>
		/// Copies only the keys that GetObjectData wrote, so entities is not assigned here and
		/// stays as the proxy constructor left it.
		/// </summary>
		internal void SetObjectDataBase(FilletWeldData_v1 wdata)
		{
			displayName = wdata.displayName;
			sequenceId = wdata.sequenceId;
			size1 = wdata.size1;
			size2 = wdata.size2;
			length = wdata.length;
			volume = wdata.volume;
			mass = wdata.mass;
			time = wdata.time;
			rodLength = wdata.rodLength;
			isIntermittent = wdata.isIntermittent;
			interData = wdata.interData;
			curves = wdata.curves;
			createdInVersion = wdata.createdInVersion;
		}
	}
}
