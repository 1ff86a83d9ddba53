/*
 * Holds bound and previewing flags, a title, and a weight mirrored into a two-decimal string for
 * binding; Select forwards to the callback given at construction.
 */
using System;
using RalvoLio.ViewModels.Script;
using OblaLio.Geometry;

namespace OblaLio.ViewModels.Script
{
	internal class ScriptEditorSmartVariableResultViewModel : BaseViewModel, IScriptEditorSmartVariableResultViewModel
	{
		private readonly Action _selectCallBack;
		public ScriptEditorSmartVariableResultViewModel(Action selectCallBack)
		{
			_selectCallBack = selectCallBack;
        }

		private bool _IsBound;
		public bool IsBound
		{
			get { return _IsBound; }
			set
			{
			    if (_IsBound != value)
				{
                    _IsBound= value;
					Notify("IsBound");
				}	
			}
		}

		private bool _Previewing;
		public bool Previewing
		{
			get { return _Previewing; }
			set
			{
				if (_Previewing != value)
				{
                    _Previewing= value;
					Notify("Previewing");
				}	
			}
		}

		private string _Title;
		public string Title
		{
			get { return _Title; }
			set
			{
				if (_Title != value)
				{
                    _Title= value;
					Notify("Title");
				}	
			}
		}

		private double _Weight;
		public double Weight
		{
			get { return _Weight; }
			set
			{
				// Compared through Accuracy.EqualDoubles rather than ==, so a value it treats as
				// equal leaves both Weight and WeightString unchanged; WeightString stays null
				// until such a change happens.
				if (!Accuracy.EqualDoubles(_Weight,value))
				{
                    _Weight= value;
					Notify("Weight");
					// Formats with the current culture, for example 0.456 becomes "0.46" and 3
					// becomes "3.00".
					WeightString = string.Format("{0:f2}", _Weight);
				}
			}
		}

		private string _WeightString;
		public string WeightString
		{
			get { return _WeightString; }
			set
			{
				if (_WeightString != value)
				{
                    _WeightString= value;
					Notify("WeightString");
				}	
			}
		}


		public void Select()
		{
			// A null callback turns Select into a no-op.
			if (_selectCallBack != null)
				_selectCallBack();
        }

        
    }
}
