/*
 * Enumerations for annotation settings: leader terminator styles, PDF417 error correction levels,
 * object field names, number formatting styles and minimum flagnote widths. Members without an
 * explicit value are numbered from zero in declaration order, so reordering or inserting members
 * changes their integer values.
 */
using OblaLio.Numeric;

namespace OblaLio.Annotations
{
	public enum LeaderTerminatorStyle : int
	{
		/// <summary>
		/// Smart is the only style the rendered properties on ILeader never report.
		/// </summary>
		Smart,
		Arrow,
		Dot,
		Dimple,
		Line,
		Datum,
		None,
	}

	public enum PDF417ErrorCorrectionLevel : int
	{
		EC2 = 1,
		EC3 = 2,
		EC4 = 3,
		EC5 = 4,
		EC6 = 5,
		EC7 = 6,
		EC8 = 7,
		Default = 0,
		/// <summary>
		/// These aliases reuse 1 to 7, so Level2 equals EC2 equals 1.
		/// </summary>
		Level2 = EC2,
		Level3 = EC3,
		Level4 = EC4,
		Level5 = EC5,
		Level6 = EC6,
		Level7 = EC7,
		Level8 = EC8,
		/// <summary>
		/// Level0 and Level1 come after EC8, as 8 and 9.
		/// </summary>
		Level0 = 8,
		Level1 = 9,
	}

	public enum ObjectFieldName : int
	{
		Unknown,
		Bytes,
		Color,
		Ext,
		Name,
		Path,
		Size,
		Title,
		Category,
		Company,
		Contents,
		CreationTime,
		DocSecurity,
		HiddenTitle,
		Keywords,
		LastPrinted,
		LastSavedBy,
		LastSaveTime,
		Manager,
		Revision,
		Subject,
		Template,
	}

	public enum NumberStyle : int
	{
		Default,
		Specify,
		Format1,
		Format2,
		Format3,
		Format4,
	}

	public enum NumberDecimalStyle : int
	{
		Default,
		SourceTag,
		TypicalDecimalPoint,
		CommaDecimalPoint,
		Hidden,
	}

	public enum NumberGroupStyle : int
	{
		Default,
		SourceTag,
		Hidden,
		Comma,
		Commas,
		Period,
		Periods,
		Underscore,
		Underscores,
		BlankSpace,
		BlankSpaces,
	}

	public enum MinimumFlagnoteWidth : int
	{
		Width0,
		Width0_10,
		Width0_15,
		Width0_20,
		Width0_25,
		Width0_30,
		Width0_35,
		Width0_40,
		Width0_50,
		Width0_55,
		Width0_60,
		Width0_80,
		Width0_90,
		Width1_00,
		Width1_25,
		Width1_50,
		Width1_75,
		Width2_00,
	}
}
