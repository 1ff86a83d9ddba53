/*
 * Represents a design seen through an instance, mapping the original's parts and root part to
 * occurrences. Attribute removal is routed to the master design. GenerateId is not provided here.
 */
namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using OblaLio.UserInterface;

	public class DesignOcc : Occurrence, IDesignOcc
	{
		#region IDesign Members
		public ICollection<IPart> Parts => GetOccurrences(Original.Parts);


		/// <summary>
		/// Takes the original's root part, including its cached lookup, and maps it into this
		/// instance.
		/// </summary>
		public IPart RootPart => GetOccurrence(Original.RootPart);
		#endregion

		#region IDesignDef Members
		public int GenerateId()
		{
			// Identifiers cannot be generated through an occurrence, and the call always throws.
			throw Error.NotImplementedException(this);
		}
		#endregion

		#region Constructor
		public DesignOcc(IInstance instance, IDesign original)
			: base(instance, original)
		{
		}
		#endregion

		#region IDesignOcc Members
		public IDesign Original => (IDesign)base.Original;


		public IDesign Master => (IDesign)base.Master;


		public IMoniker<IDesign> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IDesign>(sourceContext);
		}


		public IMoniker<IDesign> Moniker => GetMoniker<IDesign>(Context);


		public IDesignDef Definition => (IDesignDef)base.Definition;


		public IDesign Parent
		{
			// The cast throws if the parent is not an IDesign.
			get { return (IDesign)((Occurrence)this).Parent; }
			set { ((Occurrence)this).Parent = value; }
		}
		#endregion

		#region IOccurrence Members
		IEvaluation IEvaluation.Parent
		{
			get { return ((Occurrence)this).Parent; }
			set { ((Occurrence)this).Parent = value; }
		}


		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// An occurrence of this occurrence wraps this object as its original, so Original
			// chains can nest.
			return new DesignOcc(instance, this);
		}

		/// <summary>
		/// The master, as root evaluation, performs the removal, so occurrences and the design
		/// itself share one code path.
		/// </summary>
		public void RemoveAttributes(IEvaluation evaluation)
		{
			((IRootEvaluation)Master).RemoveAttributes(evaluation);
		}
		#endregion
	}
}
