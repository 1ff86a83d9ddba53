/*
 * View model for one criterion row of a smart variable in the script editor, wrapping a
 * characteristic and reporting changes through Notify with the property name. Most setters notify
 * only when the value actually changes, while SetUnBound and SetEnabled write the backing field
 * silently. Whether the characteristic references internal smart variables is recorded at
 * construction, and opening, highlighting and unhighlighting them are handed to the outer view
 * model. HighlightInternal sets a lock that makes the Previewing setter ignore changes until
 * UnHighLight clears it.
 */
using System.Linq;
using System.Windows.Controls.Primitives;
using RalvoLio.ViewModels.Script;
using OblaLio.ViewModels;
using System.Collections.Generic;

namespace OblaLio.ViewModels.Script
{
    internal class ScriptEditorSmartVariableCriteriaViewModel : BaseViewModel, IScriptEditorSmartVariableCriteriaViewModel
    {
        private readonly IScriptEditorSmartVariableViewModel _outerViewModel;
        private readonly OblaLio.IScriptCharacteristic _characteristic;
        private bool _HasInternal;
        private bool _UnBound;
        private bool _Enabled;
        private string _Title;
        private int _Weight;
        private int _MaxWeight;
        private int _MinWeight;
        public string _Hint;
        private string _Group;
        /// <summary>
        /// True between HighlightInternal and UnHighLight; while set, assignments to Previewing are
        /// ignored.
        /// </summary>
        private bool _previewInternal;
        private bool _Previewing;
        private int _SearchOrder;

        public ScriptEditorSmartVariableCriteriaViewModel(ScriptEditorSmartVariableViewModel outer, OblaLio.IScriptCharacteristic characteristic)
        {
            this._outerViewModel = outer;
            this._characteristic = characteristic;
            // Computed once here; ReferencedSmartVariables must be non-null, and later changes to
            // it are reflected only if HasInternal is assigned.
            this._HasInternal = characteristic.ReferencedSmartVariables.Any();
        }

        /// <summary>
        /// Reserves a 30-unit column when internal variables exist and collapses it to 0 otherwise,
        /// re-evaluated on each read.
        /// </summary>
        public double InternalWidth => this.HasInternal ? 30 : 0;

        public string InternalTitle => this.HasInternal ? "Internal" : string.Empty;

        public bool HasInternal
        {
            get => _HasInternal;
            set
            {
                if (_HasInternal != value)
                {
                    _HasInternal = value;
                    Notify("HasInternal");
                }
            }
        }

        public bool UnBound
        {
            get => _UnBound;
            set
            {
                if (_UnBound != value)
                {
                    _UnBound = value;
                    Notify("UnBound");
                }
            }
        }

        /// <summary>
        /// Writes the field without calling Notify, unlike the UnBound setter, so bound views are
        /// not told of the change.
        /// </summary>
        public void SetUnBound(bool value)
        {
            _UnBound = value;
        }

        public bool Enabled
        {
            get => _Enabled;
            set
            {
                if (_Enabled != value)
                {
                    _Enabled = value;
                    Notify("Enabled");
                }
            }
        }

        /// <summary>
        /// Same silent write as SetUnBound, bypassing the notifying Enabled setter.
        /// </summary>
        public void SetEnabled(bool value)
        {
            _Enabled = value;
        }

        public string Title
        {
            get => _Title;
            set
            {
                if (_Title != value)
                {
                    _Title = value;
                    Notify("Title");
                }
            }
        }

        public int Weight
        {
            get => _Weight;
            set
            {
                if (_Weight != value)
                {
                    _Weight = value;
                    Notify("Weight");
                }
            }
        }

        public int MaxWeight
        {
            get => _MaxWeight;
            set
            {
                if (_MaxWeight != value)
                {
                    _MaxWeight = value;
                    Notify("MaxWeight");
                }
            }
        }

        public int MinWeight
        {
            get => _MinWeight;
            set
            {
                if (_MinWeight != value)
                {
                    _MinWeight = value;
                    Notify("MinWeight");
                }
            }
        }

        public string Hint
        {
            get => _Hint;
            set
            {
                if (_Hint != value)
                {
                    _Hint = value;
                    Notify("Hint");
                }
            }
        }

        public string Group
        {
            get => _Group;
            set
            {
                if (_Group != value)
                {
                    _Group = value;
                    Notify("Group");
                }
            }
        }

        public bool Previewing
        {
            get => _Previewing;
            set
            {
                // Both checks must pass: a changed value is still dropped while the highlight lock
                // is set.
                if (_Previewing != value && !_previewInternal)
                {
                    _Previewing = value;
                    Notify("Previewing");
                }
            }
        }

        public List<int> OrderList
        {
            get 
            {
                // A new list is built on every read; search characteristics get 0 to 10 (11
                // entries) and all others 1 to 10, so 0 is offered only for search
                // characteristics.
                if (this._characteristic is OblaLio.ISearchCharacteristic)
                {
                    return new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
                }
                else
                {
                    return new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
                }
            }
        }

        public int SearchOrder
        {
            get => _SearchOrder;
            set
            {
                if (_SearchOrder != value)
                {
                    _SearchOrder = value;
                    Notify("SearchOrder");
                }
            }
        }

        public void Slider_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // Raises a notification under a name that is not a property, so listeners on property
            // changes can detect the end of a slider drag.
            Notify("Slider_DragCompleted");
        }

        public void OpenInternal()
        {
            // Passes the characteristic's referenced variables together with its name so the outer
            // view model can open them.
            this._outerViewModel.OpenInternal(this._characteristic.ReferencedSmartVariables, this._characteristic.Name);
        }

        public void HighlightInternal()
        {
            // Previewing is cleared through the field, so no notification is raised, and the lock
            // is set before the outer highlight runs.
            _Previewing = false;
            this._previewInternal = true;
            this._outerViewModel.HighlightInternal(this._characteristic.ReferencedSmartVariables);
        }

        public void UnHighLight()
        {
            // Releasing the lock does not restore Previewing; it stays false until it is assigned
            // again.
            this._previewInternal = false;
            this._outerViewModel.UnHighlight();
        }
    }
}
