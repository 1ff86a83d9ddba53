using System.Collections.Generic;
using System.Linq;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records one measurement for the script: the selections it was taken from, the measured
    /// value and its kind. Measuring changes nothing, so it runs no command of its own.
    /// </summary>
    public class MeasureCommandInitializer : CommandInitializer
    {
        public MeasureCommandInitializer(ICollection<IEvaluation> selection,
                                         ICollection<IEvaluation> secondarySelection,
                                         ICollection<SelectionPoint> selectionPoints,
                                         ICollection<SelectionPoint> secondarySelectionPoints,
                                         object command,
                                         IDerivedValue derivedValue,
                                         ValueInfo valueInfo,
                                         DerivedValueType? derivedType,
                                         bool isMinMax,
                                         bool isVolume,
                                         bool isString,
                                         object value)
        {
            Selection = selection;
            SecondarySelection = secondarySelection;
            SelectionPoints = selectionPoints;
            SecondarySelectionPoints = secondarySelectionPoints;
            Command = command;
            DerivedValue = derivedValue;
            ValueInfo = valueInfo;
            DerivedType = derivedType;
            IsMinMax = isMinMax;
            IsVolume = isVolume;
            IsString = isString;
            Value = value;
        }

        public ICollection<IEvaluation> Selection { get; }

        public ICollection<IEvaluation> SecondarySelection { get; }

        public ICollection<SelectionPoint> SelectionPoints { get; }

        public ICollection<SelectionPoint> SecondarySelectionPoints { get; }

        public object Command { get; }

        public IDerivedValue DerivedValue { get; }

        public ValueInfo ValueInfo { get; }

        public DerivedValueType? DerivedType { get; }

        public bool IsMinMax { get; }

        public bool IsVolume { get; }

        public bool IsString { get; }

        public object Value { get; }

        /// <summary>
        /// The name of the measured value as a script name: the kind of the value when it is known,
        /// else the long name of its value info without the characters a name cannot hold.
        /// </summary>
        public string ValueName
        {
            get
            {
                if (DerivedType.HasValue)
                {
                    return DerivedType.Value.ToString();
                }
                string name = new string((ValueInfo?.LongName ?? string.Empty).Where(char.IsLetterOrDigit).ToArray());
                if (name.Length == 0 || char.IsDigit(name[0]))
                {
                    return "measure" + name;
                }
                return name;
            }
        }

        /// <summary>
        /// The script value type of the measured value; null for a text or a value without units.
        /// </summary>
        public ScriptValueType? ValueType
        {
            get
            {
                if (IsString)
                {
                    return null;
                }
                switch (ValueInfo)
                {
                    case AngleValueInfo _:
                        return ScriptValueType.Angle;
                    case LengthValueInfo _:
                        return ScriptValueType.Length;
                    case AreaValueInfo _:
                        return ScriptValueType.Area;
                    case VolumeValueInfo _:
                        return ScriptValueType.Volume;
                    case MassValueInfo _:
                        return ScriptValueType.Mass;
                    default:
                        return null;
                }
            }
        }

        public override ICommand GetCommand()
        {
            return null;
        }
    }
}
