using System;

using OblaLio.Xml.Serialization;

namespace OblaLio
{
	/// <summary>
	/// These represent the values of the document managed properties that can be set and used to find properties in the property panels.
	/// </summary>
	[XmlImmutableNotExtensibleEnumeration]    //it is required that there be no gap in the numbering
	public enum DocumentPropertyName
	{
		/// <summary>
		/// No property name set.
		/// </summary>
		None = 0,

		/// <summary>
		/// Gets or sets the category of the document.
		/// </summary>
		Category,

		/// <summary>
		/// Gets or sets the status of the document.
		/// </summary>
		ContentStatus,

		/// <summary>
		/// Gets or sets the type of content represented by the document.
		/// </summary>
		ContentType,

		/// <summary>
		/// Gets or sets the date of creation of the document.
		/// </summary>
		Created,

		/// <summary>
		/// Gets or sets the user who created the document.
		/// </summary>
		Creator,

		/// <summary>
		/// Gets or sets the explanation of the contents of the document.
		/// </summary>
		Description,

		/// <summary>
		/// Gets or sets an unambiguous reference to the document within a given context.
		/// </summary>
		Identifier,

		/// <summary>
		/// Gets or sets a delimited set of keywords to support searching and indexing.
		/// </summary>
		Keywords,

		/// <summary>
		/// Gets or sets the language of the intellectual content of the document.
		/// </summary>
		Language,

		/// <summary>
		/// Gets or sets the user who performed the last modification.
		/// </summary>
		LastModifiedBy,

		/// <summary>
		/// Gets or sets the date of the last printing.
		/// </summary>
		LastPrinted,

		/// <summary>
		/// Gets or sets the date of the last modification.
		/// </summary>
		Modified,

		/// <summary>
		/// Gets or sets the revision number.
		/// </summary>
		Revision,

		/// <summary>
		/// Gets or sets the topic.
		/// </summary>
		Subject,

		/// <summary>
		/// Gets or sets the name given to the document.
		/// </summary>
		Title,

		/// <summary>
		/// Gets or sets the version number. 
		/// </summary>
		Version,

		/// <summary>
		/// The file statistics, path and size, and the general save options (the insert field form's list):
		/// new numbers, following on without a gap.
		/// </summary>
		FileAllStats,
		FilePath,
		FileSize,
		GenSaveCompiled,
		GenSaveDxf,
		GenSaveJpeg,
		GenSaveTiff,

		/// <summary>
		/// The file-info spellings of the dates, the comments and the summary information: aliases of the members above.
		/// </summary>
		FileCreateDate = Created,
		FileModifyDate = Modified,
		GenComments = Description,
		SumAuthor = Creator,
		SumKeywords = Keywords,
		SumLastModifiedBy = LastModifiedBy,
		SumRevision = Revision,
		SumSubject = Subject,
		SumTitle = Title,
	}
}
