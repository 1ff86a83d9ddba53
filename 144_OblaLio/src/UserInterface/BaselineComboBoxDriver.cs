/*
 * Drives the mini-toolbar combo box that edits the thin baseline of selected thin faces. The item
 * list is built once from every BaselineOptions value, the shown value is read from the first
 * selected face's offset relationship, and a chosen label is converted back to an option and
 * applied as an AssignThinBaselineCommand run through the window's session.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    internal class BaselineComboBoxDriver : MiniToolbarComboBoxDriver
    {
        // Note to developers: In general, users want to see baseline option values in the
        // combo box displayed in a specific order so the MRU shouldn't be used here.
        private readonly List<string> baselineLabels;
        private readonly BaselineOptionsConverter converter;

        public BaselineComboBoxDriver(int windowId)
            : base(windowId, "EditThinBaseline")
        {
            converter = new BaselineOptionsConverter();
            baselineLabels = new List<string>();
            // Labels come out in the order System.Enum.GetValues returns, which is sorted by
            // underlying value, so the list order is fixed by the enum declaration and not by use.
            foreach (BaselineOptions option in System.Enum.GetValues(typeof(BaselineOptions)))
                baselineLabels.Add(converter.ConvertToString(option));
        }

        protected override bool Enabled
        {
            // Enabled follows the root context selection, so the box is unavailable whenever no
            // thin face is selected.
            get { return ThinHelper.IsThinFaceSelected(Window.RootContext); }
        }

        protected override string[] Items
        {
            get { return baselineLabels.ToArray(); }
        }

        protected override string InitialValue
        {
            get
            {
                // Only nominal faces from the selection are passed in; the result maps each offset
                // relationship (the key) to a face (the value), as the Key and Value use below
                // shows.
                var selectedFacesToRelationships = ThinCommandHelper.GetSelectedThinFaceRelationships(Window.RootContext.FilterSelection<INominalFace>());
                if (selectedFacesToRelationships.Count > 0)
                {
                    // Just pick the first one, don't worry about consistency.
                    var firstRelationship = DictionaryHelper.GetFirstEntry(selectedFacesToRelationships);
                    var offsetRelationship = firstRelationship.Key;
                    var face = firstRelationship.Value;
                    
                    var baselineOptions = BaselineOptionsConverter.GetBaselineOptionsFromRelationship(offsetRelationship, face);
                    return converter.ConvertToString(baselineOptions);
                    
                }

                // With no thin relationship selected the box shows no text.
                return string.Empty;
            }
        }

        protected override void ApplyValue(string value)
        {
            // The value is expected to be one of the labels made in the constructor, so the
            // converter maps it back to the option it was made from.
            var newBaselineOption = (BaselineOptions) converter.ConvertFromString(value);

            AssignThinBaselineCommand command = new AssignThinBaselineCommand(Window, newBaselineOption);
            Window.Session.ExecuteCommand(command);
        }

        protected override bool Validate(string value)
        {
            // all values are acceptable
            return true;
        }
    }
}
