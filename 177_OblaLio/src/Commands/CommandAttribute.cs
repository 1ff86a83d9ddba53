/*
 * Class-level attribute holding per-command flags; Default is a shared instance with every flag at
 * its field default.
 */
using System;
namespace OblaLio.Commands
{
	[AttributeUsage(AttributeTargets.Class)]
	public class CommandAttribute : Attribute
	{
		public static readonly CommandAttribute Default = new CommandAttribute();

		bool autoComplete;
		public bool AutoComplete
		{
			get { return this.autoComplete; }
			set { this.autoComplete = value; }
		}

		/// <summary>
		/// Defaults to true, while the other three flags default to false, so only ModifiesDocument
		/// is on unless a usage sets otherwise.
		/// </summary>
		bool modifiesDocument = true;
		public bool ModifiesDocument
		{
			get { return this.modifiesDocument; }
			set { this.modifiesDocument = value; }
		}

		bool isDynamic = false;
		public bool IsDynamic
		{
			get { return this.isDynamic; }
			set { this.isDynamic = value; }
		}

		bool skipGlobalDefinitionUpdatesOnApply = false;
		public bool SkipGlobalDefinitionUpdatesOnApply
		{
			get { return this.skipGlobalDefinitionUpdatesOnApply; }
			set { this.skipGlobalDefinitionUpdatesOnApply = value; }
		}
    }
}
