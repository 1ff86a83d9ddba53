/*
 * Gives caption-specific names to five generic collection and table base types by fixing their
 * type arguments, and each constructor only forwards its arguments to its base. CaptionIdTable is
 * built from a presentation definition. The other four classes take an evaluation context together
 * with a CaptionIdTable, so several of them can share one id table.
 */
using OblaLio.Collections;

namespace OblaLio
{
	/// <summary>
	/// Takes only the parent presentation definition, so it needs no evaluation context.
	/// </summary>
	internal class CaptionIdTable : WrapperDefBackReferenceTable<IPresentationDef, ICaptionDef>
	{
		public CaptionIdTable(IPresentationDef parent)
			: base(parent)
		{
		}
	}

	internal class ActiveCaptionCollection : ActiveWrapperCollection<IPresentationDef, ICaptionDef, ICaption>
	{
		public ActiveCaptionCollection(IEvalContext context, CaptionIdTable captionIdTable)
			: base(context, captionIdTable)
		{
		}
	}

	internal class ActiveCaptionDefCollection : ActiveWrapperDefCollection<IPresentationDef, ICaptionDef>
	{
		public ActiveCaptionDefCollection(IEvalContext context, CaptionIdTable captionIdTable)
			: base(context, captionIdTable)
		{
		}
	}

	internal class CaptionTable : WrapperBackReferenceTable<IPresentationDef, ICaptionDef, ICaption>
	{
		public CaptionTable(IEvalContext context, CaptionIdTable captionIdTable)
			: base(context, captionIdTable)
		{
		}
	}

	internal class CaptionDefTable : WrapperEvalToDefBackReferenceTable<IPresentationDef, ICaptionDef>
	{
		public CaptionDefTable(IEvalContext context, CaptionIdTable captionIdTable)
			: base(context, captionIdTable)
		{
		}
	}
}
