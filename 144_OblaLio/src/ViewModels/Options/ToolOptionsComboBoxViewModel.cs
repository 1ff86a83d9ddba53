/*
 * Keeps a list of typed values, a parallel list of their display strings, and the selected value
 * for a combo box. A selection made in the view through SelectedValue or SelectedValueInternal is
 * not applied directly when a journal action exists. Instead it is sent to the journal as text,
 * and EnterTextAction_Execute parses that text with the subclass's ConvertString and applies it
 * through SetValueInternal, which raises ValueChanged. SetItems replaces the list while the
 * settingItems flag is raised, so the passing selection change caused by rebuilding is not
 * committed. Subclasses fill the list through Initialize, Items or SetItems.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RalvoLio.ViewModels.Options;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Xsd;

namespace OblaLio.ViewModels.Options
{
	/// <summary>
	/// View Model for a ComboBox
	/// </summary>
	/// <typeparam name="T">The type of items in the combo</typeparam>
	internal abstract class ToolOptionsComboBoxViewModel<T> : ToolOptionsBaseViewModel, IToolOptionsComboBoxViewModel<T>, IComboOption<T>
	{
		// We need to keep track of whether the list is currently being rebuilt because
		// doing so can update the selected index which we do not want to commit back just
		// yet.
		// Fix - 112356, Setting Items makes the SelectedIndex change momentarily. If this is then recorded
		// In a journal it will undo the operation.
		private Flag settingItems = new Flag(false);

		/// <summary>
		/// Journal replays are ignored unless this owner reports active. It is set only by the
		/// label constructor.
		/// </summary>
		private readonly IHasIsActive hasIsActive;

		#region Implementation of IValueOption

		private readonly JournalExecutableAction enterTextAction;
		private T _Value;
		private ObservableCollection<T> _Values;
		private ObservableCollection<string> _InternalValues;
		private IToolOptionsLabelViewModel _Label;

		#endregion

		#region Constructors

		/// <summary>
		/// This constructor leaves the label, owner and journal action unset, so SelectedValue
		/// changes go straight to SetValueInternal.
		/// </summary>
		protected ToolOptionsComboBoxViewModel(CT_Combobox xsd)
			: base(xsd.UICommand)
		{
		}

		protected ToolOptionsComboBoxViewModel(string label, string journalActionName, IHasIsActive hasIsActive)
		{
			this.hasIsActive = hasIsActive;
			Label = new ToolOptionsLabelViewModel(label);
			enterTextAction = new JournalExecutableAction(journalActionName);
			enterTextAction.Execute += EnterTextAction_Execute;
		}

		#endregion Constructors

		#region Initialization

		/// <summary>
		/// Turns journaled parameter text back into a T. Only EnterTextAction_Execute calls it.
		/// </summary>
		protected abstract T ConvertString(String value);

		protected virtual void Initialize(ICollection<T> values)
		{
			// The first item becomes the selection, or default(T) if the collection is empty.
			// Because SetValueInternal is used, ValueChanged fires during construction.
			Values = new ObservableCollection<T>(values);
			SetValueInternal(
				values.FirstOrDefault());
		}

		#endregion Initialization

		#region Disposal

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				// Unsubscribing here stops the journal action from reaching a disposed view model.
				if (enterTextAction != null)
				{
					enterTextAction.Execute -= EnterTextAction_Execute;
				}
			}
		}

		#endregion Disposal

		private void EnterTextAction_Execute(object sender, JournalActionEventArgs e)
		{
			if (!hasIsActive.IsActive)
			{
				return;
			}
			// A replay needs exactly one parameter. Null or empty text is skipped, so replay never
			// clears the selection.
			if (e.Parameters.Length == 1)
			{
				String value = e.Parameters[0];

				if (!string.IsNullOrEmpty(value))
				{
					SetValueInternal(ConvertString(value));
				}
			}
		}

		#region Implementation of IComboOption

		public int SelectedIndex
		{
			get
			{
				// Returns -1 when there is no list, the list is empty, or Value is not in it. The
				// setter indexes Values directly, so it needs an index inside the list.
				if (Values == null || !Values.Any() || !Values.Contains(Value))
				{
					return -1;
				}
				return Values.IndexOf(Value);
			}
			set
			{
				SetValueInternal(Values[value]);
			}
		}

		#endregion

		#region Implementation of IValueOption

		/// <summary>
		/// Always raises ValueChanged, even when the value is unchanged.
		/// </summary>
		protected virtual void SetValueInternal(T value)
		{
			this.SetValue(value);
			Notify("SelectedValue");
			if (ValueChanged != null)
			{
				ValueChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Only stores the value and notifies bindings. It raises no ValueChanged and writes no
		/// journal entry, which is why SetItems uses it.
		/// </summary>
		public void SetValue(T value)
		{
			_Value = value;
			Notify("Value");
			Notify("SelectedValue");
			Notify("SelectedValueInternal");
		}

		public virtual T SelectedValue
		{
			get
			{
				return _Value;
			}
			set
			{
				// Equal values are ignored, and so are changes made while SetItems is rebuilding
				// the list. With a journal action, the value is handed over as Convert.ToString
				// text rather than applied here.
				if (!Equals(_Value, value) && !settingItems.Value)
				{
					if (enterTextAction != null)
					{
						enterTextAction.OnExecute(Convert.ToString(value));
					}
					else
					{
						SetValueInternal(value);
					}
				}
			}
		}

		public String SelectedValueInternal
		{
			get { return ConvertToInternal(SelectedValue); } 
			set
			{
				// Maps a display string back to a T by its position in InternalValues. For
				// example, with InternalValues ["1 mm", "2 mm"], the string "2 mm" gives
				// Values[1]. A string that is not in the list gives default(T).
				SelectedValue = ConvertToExternal(value);
				Notify("SelectedValueInternal");
			}
		}

		#endregion

		#region Implementation of IValueOption<T>

		public virtual T Value
		{
			get
			{
				return _Value;
			}
			set
			{
				SetValueInternal(value);
			}
		}

		public event EventHandler ValueChanged;

		#endregion

		#region Implementation of IToolOptionsBaseComboBoxViewModel

		public ObservableCollection<T> Values
		{
			get
			{
				return _Values;
			}
			protected set
			{
				if (!ReferenceEquals(_Values, value))
				{
					_Values = value;
					// The string list is rebuilt in the same order as the values, which keeps
					// positions aligned for ConvertToExternal. This only happens when a new
					// collection reference is assigned; editing the collection in place does not
					// refresh the strings.
					_InternalValues = new ObservableCollection<string>(ConvertManyToInternal(_Values));
					Notify("Values");
					Notify("InternalValues");
				}
			}
		}

		public ObservableCollection<String> InternalValues
		{
			get { return _InternalValues; }
			set
			{
				if (!ReferenceEquals(_InternalValues, value))
				{
					// Each string is looked up against the current, not yet replaced,
					// InternalValues and Values. A string absent from the old list therefore
					// becomes default(T).
					ObservableCollection<T> values = new ObservableCollection<T>(ConvertManyToExternal(value));
					_InternalValues = value;
					_Values = values;
					Notify("Values");
					Notify("InternalValues");
				}
			}
		}

		protected virtual String ConvertToInternal(T value)
		{
			if (value == null)
			{
				return null;
			}
			return value.ToString();
		}

		protected virtual T ConvertToExternal(String value)
		{
			if (String.IsNullOrEmpty(value) || _InternalValues == null)
			{
				return default(T);
			}
			int index = _InternalValues.IndexOf(value);
			if (index < 0)
			{
				return default(T);
			}
			return Values[index];
		}

		protected virtual IEnumerable<String> ConvertManyToInternal(ICollection<T> values)
		{
			// Returns a lazy sequence. The Values setter copies it into a new collection straight
			// away.
			return values.Select(v => ConvertToInternal(v));
		}

		protected virtual ICollection<T> ConvertManyToExternal(ObservableCollection<String> values)
		{
			return values.Select(v => ConvertToExternal(v)).ToArray();
		}

		public IToolOptionsLabelViewModel Label
		{
			get { return _Label; }
			private set
			{
				if (!ReferenceEquals(_Label, value))
				{
					_Label = value;
					Notify("Label");
				}
			}
		}

		#endregion

		/// <summary>
		/// Get or Set the items in the combo
		/// </summary>
		public ICollection<T> Items
		{
			get { return Values; }
			set { Values = new ObservableCollection<T>(value); }
		}

		/// <summary>
		/// Set the items in the combo, as well as the selected value
		/// </summary>
		public void SetItems(ICollection<T> values, T value)
		{
			// While the flag is raised, selection changes that bindings push through SelectedValue
			// are ignored. The old value is kept if the new list contains it; otherwise the first
			// item is used, or default(T) for an empty list. Neither case raises ValueChanged or
			// writes a journal entry.
			using (new SetFlag(settingItems, true, true))
			{
				// Set values and value in one operation.
				Values = new ObservableCollection<T>(values);
				this.SetValue(Values.Contains(value) ? value : Values.FirstOrDefault());
			}
		}
	}
}
