/*
 * Holds up to three colours for a datum plane: fill, outline and clip face. A flag for each colour
 * records whether that colour counts as set. AddGraphics and RemoveGraphics change the flags and
 * colours and report whether anything changed. Equality, hashing, cloning and serialisation all
 * cover the flag word and all three colours, including colours whose flag is cleared.
 * Serialisation writes named values and points deserialisation at the
 * DatumPlaneGraphicsAttribute_v1 proxy type, which hands the values back through SetObjectData.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
	[Serializable]
	public class DatumPlaneGraphicsAttribute : IAttribute, ICloneable<IAttribute>, ICloneable, ISerializable
	{
		[Serializable, Flags]
		public enum State
		{
			FillColorSet = 1,
			OutlineColorSet = 2,
			ClipfaceColorSet = 4,
			/// <summary>
			/// All is -1, so every bit is set, including bits beyond the three named flags.
			/// </summary>
			All = -1
		}

		private ExtensibleEnum<State> state;

		private ColorValue fillColor;

		private ColorValue outlineColor;

		private ColorValue clipfaceColor;

		public State GraphicsState => (State)state;

		public bool IsFillColorSet => ((State)state & State.FillColorSet) != 0;

		public ColorValue FillColor => fillColor;

		public bool IsOutlineColorSet => ((State)state & State.OutlineColorSet) != 0;

		public ColorValue OutlineColor => outlineColor;

		public bool IsClipFaceColorSet => ((State)state & State.ClipfaceColorSet) != 0;

		public ColorValue ClipFaceColor => clipfaceColor;

		public DatumPlaneGraphicsAttribute(State state, ColorValue fillColor, ColorValue outlineColor, ColorValue clipfaceColor)
		{
			this.state = (ExtensibleEnum<State>)state;
			this.fillColor = fillColor;
			this.outlineColor = outlineColor;
			this.clipfaceColor = clipfaceColor;
		}

		public DatumPlaneGraphicsAttribute(DatumPlaneGraphicsAttribute other)
		{
			state = other.state;
			fillColor = other.fillColor;
			outlineColor = other.outlineColor;
			clipfaceColor = other.clipfaceColor;
		}

		/// <summary>
		/// Only colours whose flag is in state are touched. A flag is set if the colour differs or
		/// the flag was clear. For example, adding FillColorSet with an equal fill colour returns
		/// false if the flag was already set and true if it was clear. The return value is true if
		/// any flag or colour changed.
		/// </summary>
		public bool AddGraphics(State state, ColorValue fillColor, ColorValue outlineColor, ColorValue clipfaceColor)
		{
			bool result = false;
			if ((state & State.FillColorSet) != 0)
			{
				if (this.fillColor != fillColor)
				{
					this.state = (ExtensibleEnum<State>)((State)this.state | State.FillColorSet);
					this.fillColor = fillColor;
					result = true;
				}
				else if (((State)this.state & State.FillColorSet) == 0)
				{
					this.state = (ExtensibleEnum<State>)((State)this.state | State.FillColorSet);
					result = true;
				}
			}
			if ((state & State.OutlineColorSet) != 0)
			{
				if (this.outlineColor != outlineColor)
				{
					this.state = (ExtensibleEnum<State>)((State)this.state | State.OutlineColorSet);
					this.outlineColor = outlineColor;
					result = true;
				}
				else if (((State)this.state & State.OutlineColorSet) == 0)
				{
					this.state = (ExtensibleEnum<State>)((State)this.state | State.OutlineColorSet);
					result = true;
				}
			}
			if ((state & State.ClipfaceColorSet) != 0)
			{
				if (this.clipfaceColor != clipfaceColor)
				{
					this.state = (ExtensibleEnum<State>)((State)this.state | State.ClipfaceColorSet);
					this.clipfaceColor = clipfaceColor;
					result = true;
				}
				else if (((State)this.state & State.ClipfaceColorSet) == 0)
				{
					this.state = (ExtensibleEnum<State>)((State)this.state | State.ClipfaceColorSet);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Clears only the requested flags that are currently set and leaves the stored colours in
		/// place, so a later AddGraphics with the same colour still reports a change.
		/// </summary>
		public bool RemoveGraphics(State state)
		{
			bool result = false;
			if ((state & State.FillColorSet) != 0 && ((State)this.state & State.FillColorSet) != 0)
			{
				this.state = (ExtensibleEnum<State>)((State)this.state & ~State.FillColorSet);
				result = true;
			}
			if ((state & State.OutlineColorSet) != 0 && ((State)this.state & State.OutlineColorSet) != 0)
			{
				this.state = (ExtensibleEnum<State>)((State)this.state & ~State.OutlineColorSet);
				result = true;
			}
			if ((state & State.ClipfaceColorSet) != 0 && ((State)this.state & State.ClipfaceColorSet) != 0)
			{
				this.state = (ExtensibleEnum<State>)((State)this.state & ~State.ClipfaceColorSet);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Compares the raw flag word and all three colours, so two attributes with the same set
		/// colours but different leftover unset colours are unequal.
		/// </summary>
		public bool Equals(DatumPlaneGraphicsAttribute other)
		{
			if (other == null)
			{
				return false;
			}
			if (this == other)
			{
				return true;
			}
			return other.state.Equals(state) && other.fillColor.Equals(fillColor) && other.outlineColor.Equals(outlineColor) && other.clipfaceColor.Equals(clipfaceColor);
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (this == obj)
			{
				return true;
			}
			// The exact type is required, so an instance of a derived type never equals this one.
			if (obj.GetType() != typeof(DatumPlaneGraphicsAttribute))
			{
				return false;
			}
			return Equals((DatumPlaneGraphicsAttribute)obj);
		}

		public override int GetHashCode()
		{
			// Combines the four fields with the factor 397, matching the fields Equals compares.
			return (((((state.GetHashCode() * 397) ^ fillColor.GetHashCode()) * 397) ^ outlineColor.GetHashCode()) * 397) ^ clipfaceColor.GetHashCode();
		}

		public IAttribute Clone()
		{
			return new DatumPlaneGraphicsAttribute(this);
		}

		object ICloneable.Clone()
		{
			return new DatumPlaneGraphicsAttribute(this);
		}

		/// <summary>
		/// Field values are filled in by the proxy, which is expected to call back into
		/// SetObjectData.
		/// </summary>
		protected internal DatumPlaneGraphicsAttribute(IDeserializationProxy proxy)
		{
			proxy.SetObjectData(this);
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("State", state);
			info.AddValue("FillColor", fillColor);
			info.AddValue("OutlineColor", outlineColor);
			info.AddValue("ClipFaceColor", clipfaceColor);
			// Records the versioned proxy type so deserialisation is routed through
			// DatumPlaneGraphicsAttribute_v1.
			DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.DatumPlaneGraphicsAttribute_v1));
		}

		internal void SetObjectData(OblaLio.Serialization.DatumPlaneGraphicsAttribute_v1 data)
		{
			state = data.State;
			fillColor = data.FillColor;
			outlineColor = data.OutlineColor;
			clipfaceColor = data.ClipFaceColor;
		}
	}
}
