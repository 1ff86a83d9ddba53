/*
 * Holds a snapshot of the pattern tool for undo: member previews, generator, per-member validity
 * flags and tool mode. Setting PreviewObjects fills a new list with a clone of each preview
 * instead of keeping the caller's collection, while the other values are stored as given.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
	internal class BasePatternUndoState : IPatternUndoState
	{
		private ICollection<BasePatternMemberPreview> previewObjects;
		private IPatternGenerator generator;
		private bool?[] validPatternMembers;
		private BasePatternHandler.ToolMode mode;

		internal ICollection<BasePatternMemberPreview> PreviewObjects
		{
			get
			{
				return this.previewObjects;
			}
			set
			{
				// A null value throws here, since Count is read before anything is stored.
				this.previewObjects = new List<BasePatternMemberPreview>(value.Count);
				foreach (BasePatternMemberPreview preview in value)
					this.previewObjects.Add(preview.Clone());
			}
		}

		internal IPatternGenerator Generator
		{
			get { return this.generator; }
			set { this.generator = value; }
		}

		/// <summary>
		/// The array is kept by reference, so later writes by the caller into it show up in the
		/// snapshot.
		/// </summary>
		internal bool?[] ValidPatternMembers
		{
			get
			{
				return this.validPatternMembers;
			}
			set
			{
				this.validPatternMembers = value;
			}
		}

		internal BasePatternHandler.ToolMode Mode
		{
			get
			{
				return this.mode;
			}
			set
			{
				this.mode = value;
			}
		}

		#region IUIState Members

		public string Name
		{
			get { return "BasePatternHandler"; }
		}

		#endregion
	}
}
