using System;

namespace OblaLio
{
	/// <summary>
	/// Provides a general mechanism for the Incubator to persist options that for the most part are hard coded into OblaLio.
	/// The incubator:incubator_option save file setting returns a collection of these options.
	/// </summary>
	public class IncubatorOption
	{
		public static EventHandler<SubjectEventArgs<IncubatorOption>> IncubatorOptionChanged;
		public event EventHandler<SubjectEventArgs<IncubatorOption>> Changed;

		public IncubatorCategory Category { get; set; }
		public string Name { get; set; }
		public IncubatorOptionType Type { get; set; }

		private bool isChecked;
		public bool Checked
		{
			get { return isChecked; }
			set
			{
				var oldValue = isChecked;
				isChecked = value;
				try
				{
					if (oldValue != isChecked)
					{
						if (IncubatorOption.IncubatorOptionChanged != null)
						{
							IncubatorOption.IncubatorOptionChanged(this, new SubjectEventArgs<IncubatorOption>(this));
						}
						if (Changed != null)
						{
							Changed(this, new SubjectEventArgs<IncubatorOption>(this));
						}
					}
				}
				catch (Exception)
				{
					try
					{
					}
					catch (Exception)
					{
					}
				}
			}
		}

		public bool IsSetFromString { get; set; }

		public IncubatorOption(IncubatorCategory category, string name, IncubatorOptionType type) : this(category, name, type, false)
		{

		}

		public IncubatorOption(IncubatorCategory category, string name, IncubatorOptionType type, bool isChecked)
		{
			this.Category = category;
			this.Name = name;
			this.Type = type;
			this.Checked = isChecked;
		}
	}
}
