/*
 * Defines the shared data of a weld: its base entities, trajectory curves, size, length, time and
 * rod-length values, display name, sequence number and intermittent-weld settings. Concrete weld
 * kinds derive from it and supply a Type, a Clone and their own serialized fields. Serialization
 * runs in two stages: GetObjectData writes the shared values and then calls GetObjectDataImpl for
 * the subclass values. A nested comparer gives value equality and hashing over every field plus
 * Type.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Modeler
{
	[Serializable]
	public abstract class AWeldData : IWeldData, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Returns the internal list itself, so a caller that edits it changes this weld.
		/// </summary>
		public IList<ITopology> BaseEntities { get { return entities; } }
		public IList<ITrimmedCurve> Curves { get { return curves; } }

		/// <summary>
		/// Stores the given list reference as is and does not copy it, unlike the constructor.
		/// </summary>
		public void SetCurves(List<ITrimmedCurve> newCurves) { curves = newCurves; }

		/// <summary>
		/// The numeric values start at -1 and keep it until a setter, the copy constructor or a
		/// restore assigns them; volume and mass have no setter here and are written only as
		/// internal fields.
		/// </summary>
		internal int sequenceId = -1;
		internal string displayName = "";
		internal double size1 = -1;
		internal double size2 = -1;
		internal double length = -1;
		internal double volume = -1;
		internal double mass = -1;
		internal double time = -1;
		internal double rodLength = -1;
		internal int createdInVersion;
		internal IList<ITopology> entities;
		internal IList<ITrimmedCurve> curves;

		internal bool isIntermittent;
		internal WeldIntermittentData interData;

		/// <summary>
		/// Copies both inputs into new lists, so later changes to the caller's lists do not reach
		/// this weld; a null input leaves the matching field null.
		/// </summary>
		protected AWeldData(IList<ITopology> entities, IList<ITrimmedCurve> curves)
		{
			if(entities != null)
			{
				this.entities = new List<ITopology>();
				foreach(ITopology entity in entities)
				{
					this.entities.Add(entity);
				}
			}
			if(curves != null)
			{
				this.curves = new List<ITrimmedCurve>();
				foreach(ITrimmedCurve curve in curves)
				{
					this.curves.Add(curve);
				}
			}
			// The copy constructor and a restore both overwrite this stamp with the stored value.
			this.createdInVersion = 600;
		}

		/// <summary>
		/// A copy of other's fields, with its lists copied as the list constructor copies them.
		/// </summary>
		protected AWeldData(AWeldData other)
			: this(other.entities, other.curves)
		{
			this.sequenceId = other.sequenceId;
			this.displayName = other.displayName;
			this.size1 = other.size1;
			this.size2 = other.size2;
			this.length = other.length;
			this.volume = other.volume;
			this.mass = other.mass;
			this.time = other.time;
			this.rodLength = other.rodLength;
			this.createdInVersion = other.createdInVersion;
			this.isIntermittent = other.isIntermittent;
			this.interData = other.interData;
		}

		/// <summary>
		/// Leaves every field at its initializer value and the lists null.
		/// </summary>
		internal AWeldData(){}

		/// <summary>
		/// Used on restore: the body is empty, so the fields are filled only when the proxy later
		/// passes its data to the subclass.
		/// </summary>
		protected internal AWeldData(IDeserializationProxy proxy){}
		public string DisplayName { get { return displayName; } }
		/// <summary>
		/// With no override and no setter this returns the default WeldType; the comparer and hash
		/// both include it.
		/// </summary>
		public virtual WeldType Type { get; }
		public int SequenceId { get { return sequenceId; } }
		public double Size1 { get { return size1; } }
		public double Size2 { get { return size2; } }
		public double Length { get { return length; } }
		public double Volume { get { return volume; } }
		public double Mass { get { return mass; } }
		public double Time { get { return time; } }
		public double RodLength { get { return rodLength; } }
		public bool IsIntermittent { get { return isIntermittent; } internal set { isIntermittent = value; } }
		/// <summary>
		/// Assigns only when the new value differs from the current one by interData.Equals.
		/// </summary>
		public WeldIntermittentData InterData { get { return interData; } set { if(!interData.Equals(value)) interData = value; } }
		public static IEqualityComparer<AWeldData> AWeldDataComparer { get; } = new AWeldDataEqualityComparer();

		public void SetSize1(double val) { size1 = val; }
		public void SetSize2(double val) { size2 = val; }
		public void SetLength(double val) { length = val; }
		public void SetTime(double val) { time = val; }
		public void SetRodLength(double val) { rodLength = val; }

		/// <summary>
		/// The keys written here must match those the restore proxy reads; the entities list is not
		/// among the written values.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("displayName", displayName);
			info.AddValue("sequenceId", sequenceId);
			info.AddValue("size1", size1);
			info.AddValue("size2", size2);
			info.AddValue("length", length);
			info.AddValue("volume", volume);
			info.AddValue("mass", mass);
			info.AddValue("time", time);
			info.AddValue("rodLength", rodLength);
			info.AddValue("isIntermittent", isIntermittent);
			info.AddValue("interData", interData);
			info.AddValue("curves", curves);
			info.AddValue("createdInVersion", createdInVersion);
			// Runs after the shared values are written, so the subclass can add its own keys and
			// choose the proxy type used on restore.
			this.GetObjectDataImpl(info, context);
		}

		protected abstract void GetObjectDataImpl(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context);

		public abstract AWeldData Clone();

		/// <summary>
		/// Turning intermittent off resets the settings to -1/false; turning it on only flips
		/// the flag.
		/// </summary>
		public void SetIsIntermittent(bool b)
		{
			// For example, going from true to false sets NumberOfWelds, Length and Pitch to -1 and
			// IsAngular and IsAtCenter to false; going from false to true keeps whatever interData
			// already holds.
			if(IsIntermittent == b)
				return;
			if(IsIntermittent && !b)
			{
				interData.NumberOfWelds = -1;
				interData.IsAngular = false;
				interData.Length = -1;
				interData.Pitch = -1;
				interData.IsAtCenter = false;
				IsIntermittent = false;
				return;
			}
			IsIntermittent = true;
		}

		private sealed class AWeldDataEqualityComparer : IEqualityComparer<AWeldData>
		{
			public bool Equals(AWeldData x, AWeldData y)
			{
				if(ReferenceEquals(x, y)) return true;
				if(ReferenceEquals(x, null)) return false;
				if(ReferenceEquals(y, null)) return false;
				// A weld never equals one of a different runtime type, even when every shared
				// field matches.
				if(x.GetType() != y.GetType()) return false;
				// The lists are compared with object.Equals, and the doubles with double.Equals,
				// under which NaN equals NaN.
				return x.createdInVersion == y.createdInVersion && Equals(x.entities, y.entities) && Equals(x.curves, y.curves) && x.sequenceId == y.sequenceId && x.displayName == y.displayName && x.size1.Equals(y.size1) && x.size2.Equals(y.size2) && x.length.Equals(y.length) && x.volume.Equals(y.volume) && x.mass.Equals(y.mass) && x.time.Equals(y.time) && x.rodLength.Equals(y.rodLength) && x.isIntermittent == y.isIntermittent && x.interData.Equals(y.interData) && x.Type == y.Type;
			}


			public int GetHashCode(AWeldData obj)
			{
				// Overflow wraps instead of throwing; for example, createdInVersion 600 with null
				// entities gives (600 * 397) ^ 0 = 238200 after the second step.
				unchecked
				{
					int hashCode = obj.createdInVersion;
					hashCode = (hashCode * 397) ^ (obj.entities != null ? obj.entities.GetHashCode() : 0);
					hashCode = (hashCode * 397) ^ (obj.curves != null ? obj.curves.GetHashCode() : 0);
					hashCode = (hashCode * 397) ^ obj.sequenceId;
					hashCode = (hashCode * 397) ^ obj.displayName.GetHashCode();
					hashCode = (hashCode * 397) ^ obj.size1.GetHashCode();
					hashCode = (hashCode * 397) ^ obj.size2.GetHashCode();
					hashCode = (hashCode * 397) ^ obj.length.GetHashCode();
					hashCode = (hashCode * 397) ^ obj.volume.GetHashCode();
					hashCode = (hashCode * 397) ^ obj.mass.GetHashCode();
					hashCode = (hashCode * 397) ^ obj.time.GetHashCode();
					hashCode = (hashCode * 397) ^ obj.rodLength.GetHashCode();
					hashCode = (hashCode * 397) ^ obj.isIntermittent.GetHashCode();
					hashCode = (hashCode * 397) ^ obj.interData.GetHashCode();
					hashCode = (hashCode * 397) ^ (int)obj.Type;
					return hashCode;
				}
			}
		}
	}
}
