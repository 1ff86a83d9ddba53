/*
 * Presents a sheet-metal bend relief as seen through a transform instance. Reads of type, radius,
 * width and relief depth go to the master relief, and writes change that master, so every
 * occurrence of it reads the new values. Faces passed in are reduced to their masters before
 * ReplaceFace delegates, and faces handed out are mapped back into this occurrence. Frame always
 * throws, and so does setting Parent.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
	//***************************************************************
	//  SheetMetalBendRelief: Occurrence
	//***************************************************************
	public class SheetMetalBendReliefOcc : SheetMetalReliefOcc<SheetMetalBendReliefParameterType>, ISheetMetalBendReliefOcc
	{
		public SheetMetalBendReliefOcc(ITransformInstance instance, ISheetMetalBendRelief original) : base(instance, original)
		{
		}

		/// <summary>
		/// Asks the original relief for its faces of the given kind and turns each into the
		/// matching occurrence in this instance's context.
		/// </summary>
		public ICollection<INominalFace> GetFaces(SheetMetalBendReliefFaceType faceType)
		{
			return GetOccurrences(Original.GetFaces(faceType));
		}

		//***************************************************************
		//  IOccurrence implementation
		//***************************************************************
		public IMoniker<ISheetMetalBendRelief> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISheetMetalBendRelief>(sourceContext);
		}

		//***************************************************************
		//  ISheetMetalObject implementation
		//***************************************************************
		public new IMoniker<ISheetMetalBendRelief> Moniker
		{
			get { return GetMoniker<ISheetMetalBendRelief>(Context); }
		}

		public new ISheetMetalBendReliefDef Definition
		{
			get { return (ISheetMetalBendReliefDef)base.Definition; }
		}

		public new IPart Parent
		{
			get { return base.Parent; }
			// An occurrence cannot be re-parented through this setter.
			set { throw Occurrence.ErrorNotSupported; }
		}

		//***************************************************************
		//  ISheetMetalBendRelief properties
		//***************************************************************
		public IFrame Frame
		{
			// Frame is not served through occurrences at all; callers must read or set it on the
			// master.
			get { throw new NotSupportedException("Use the master"); }
			set { throw new NotSupportedException("Use the master"); }
		}

		public SheetMetalBendReliefType Type
		{
			get { return Master.Type; }
			set { Master.Type = value; }
		}

		public double Radius
		{
			get { return Master.Radius; }
			set { Master.Radius = value; }
		}

		public double Width
		{
			get { return Master.Width; }
			set { Master.Width = value; }
		}

		public double ReliefDepth
		{
			get { return Master.ReliefDepth; }
			set { Master.ReliefDepth = value; }
		}

		public bool ReplaceFace(INominalFace oldNomFace, INominalFace newNomFace)
		{
			// Both faces are reduced to their masters so that the replacement is made on the
			// master relief in its own terms.
			return Master.ReplaceFace(GetMaster(oldNomFace), GetMaster(newNomFace));
		}

		//***************************************************************
		//  IEvaluationOccurrence
		//***************************************************************
		public new ISheetMetalBendRelief Original
		{
			get { return (ISheetMetalBendRelief)base.Original; }
		}

		public new ISheetMetalBendRelief Master
		{
			get { return (ISheetMetalBendRelief)base.Master; }
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// Wraps this occurrence as the original of a new one, so occurrences can nest through
			// further instances; an instance that is not a transform instance fails the cast.
			return new SheetMetalBendReliefOcc((ITransformInstance)instance, this);
		}
	}
}
