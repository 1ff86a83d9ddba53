using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using OblaLio.Api.V23.Internal;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    #region Readout

    /// <summary>Represents a readout, which typically displays live values of geometric parameters of selected objects.</summary>
    /// <remarks>Because this class is derived from RemoteObject, all access must be serialized. Use RemoteObject.Execute and RemoteObject.Result to serialize access to this class and its members.</remarks>
    public class Readout : RemoteObject, IDeletable
    {
        #region Construction

        private readonly IUIDimensionGeometry geometry;

        private InnerTool tool;
        private UIDimension dim;
        private Point3D? targetPoint;
        private ReadoutField[] fields = EmptyArray<ReadoutField>.Default;
        private bool readOnly;
        private bool useLeader;

        internal Readout(InnerTool tool, IUIDimensionGeometry geometry)
        {
            this.tool = tool;
            this.geometry = geometry;
        }

        #endregion

        #region Methods

        /// <summary>Selects the geometry associated with this readout.</summary>
        /// <returns>true if the readout was selected; otherwise, false.</returns>
        /// <remarks>Use this method to highlight the geometry associated with this readout and/or to focus on a selected readout.</remarks>
        public bool Select()
        {
            // Writes run on the main thread. A readout with no dimension, or whose dimension
            // cannot take focus, returns false instead of throwing. A deleted readout throws.
            return Result(Access.PermittedWrite, UseThread.Main, () =>
            {
                TestDeleted();
                if (dim == null)
                {
                    return false;
                }

                if (!dim.IsFocusable)
                {
                    return false;
                }

                tool.InteractionTool.Window.RootUIObject.SetFocus(dim);

                return true;
            });
        }

        #endregion

        #region Properties

        /// <summary>Gets or sets the location of the readout.</summary>
        /// <value>The location of the readout.</value>
        public OblaLio.Api.V23.Geometry.Point? TargetPoint
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () => NullableHelper.Convert(targetPoint, (point) => OblaLio.Api.V23.Geometry.Point.Wrap(point)));
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Main, () =>
                {
                    var point = NullableHelper.Convert(value, (p) => OblaLio.Api.V23.Geometry.Point.Unwrap("value", p));
                    // Setting the same point, or null when it is already null, returns early so
                    // that Apply and a redraw are skipped.
                    if (!targetPoint.HasValue && !point.HasValue)
                    {
                        return;
                    }

                    if (targetPoint.HasValue && point.HasValue && targetPoint.Value == point.Value)
                    {
                        return;
                    }

                    targetPoint = point;
                    // Apply pushes the stored state onto the dimension, if one exists; otherwise
                    // the state waits for CreateDimension.
                    Apply();
                });
            }
        }

        /// <summary>Gets the first field value of the readout.</summary>
        /// <value>The first field value of the readout.</value>
        public double? Value
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    TestDeleted();
                    if (dim == null)
                    {
                        // Null means there is no value to show: no dimension, no target point, or
                        // a NaN value from the dimension.
                        return default(double?);
                    }

                    if (!targetPoint.HasValue)
                    {
                        return default(double?);
                    }

                    double value = dim.Value;
                    if (double.IsNaN(value))
                    {
                        return default(double?);
                    }

                    return value;
                });
            }
        }

        /// <summary>Gets or sets a value indicating whether the readout is read-only.</summary>
        /// <value>true if the readout is read-only; otherwise, false.</value>
        public bool IsReadOnly
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () => readOnly);
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Main, () =>
                {
                    if (value == readOnly)
                    {
                        return;
                    }

                    readOnly = value;
                    Apply();
                });
            }
        }

        /// <summary>Gets or sets a value indicating whether to draw an arrow from the readout to its location.</summary>
        /// <value>true if an arrow is drawn from the readout to its location; otherwise, false.</value>
        public bool UseLeader
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () => useLeader);
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Main, () =>
                {
                    if (value == useLeader)
                    {
                        return;
                    }

                    useLeader = value;
                    Apply();
                });
            }
        }
        #endregion

        #region Interface implementations

        internal IList<ReadoutField> Fields
        {
            get { return fields; }
        }

        internal void DeleteDimension()
        {
            // The caller must ensure dim is not null; this method does not check it.
            RootUIObject.Remove(dim);
            dim.Dispose();
            dim = null;
        }

        private RootUIObject RootUIObject
        {
            get { return tool.InteractionTool.Window.RootUIObject; }
        }

        internal UIDimension CreateDimension()
        {
            RootUIObject rootObject = RootUIObject;
            // The dimension's constructor reads Fields, so SetFields can be called before a
            // dimension exists.
            dim = new ReadoutDimension(rootObject, geometry, this);
            // Apply runs before Add so the dimension joins the tree with read-only, leader and
            // target state already set.
            Apply();
            rootObject.Add(dim);

            return dim;
        }

        private void Apply()
        {
            TestDeleted();

            if (dim == null)
            {
                return;
            }

            dim.IsInformational = readOnly;
            dim.IsCalloutDimension = useLeader;
            // A readout without a target point stays in the tree but is disabled. The previous
            // point is left on the dimension because TargetPoint is set only when a value exists.
            dim.IsEnabled = targetPoint.HasValue;
            if (targetPoint.HasValue)
            {
                dim.TargetPoint = targetPoint.Value;
            }
        }

        /// <summary>Sets the fields to display in the readout.</summary>
        /// <param name="fields">The fields to display in the readout.</param>
        /// <remarks>Pass an empty array to clear the fields.</remarks>
        public void SetFields(params ReadoutField[] fields)
        {
            Argument.ObjectIsNotNull("fields", fields);

            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                TestDeleted();

                // The caller's array is stored without copying, so later changes to its elements
                // are visible to the readout.
                this.fields = fields;
                foreach (var field in fields)
                {
                    var converter = field.Converter;
                    if (converter != null)
                    {
                        // Converters are kept alive so remote converter objects stay reachable
                        // while the readout uses them.
                        Api.KeepAlive(converter, true);
                    }
                }

                if (dim != null)
                {
                    dim.UpdateFields();
                }
            });
        }

        #endregion

        /// <summary>Gets a value indicating whether the object has been deleted.</summary>
        /// <value>true if the object has been deleted; otherwise, false.</value>
        /// <remarks>
        /// This object will be deleted if OblaLio is closed, the active editing context is changed, or the Delete method is called.
        /// If any methods are called or properties are accessed after deletion, an exception will be thrown.
        /// </remarks>
        public bool IsDeleted
        {
            get
            {
                // A null tool is the deleted marker. It is set only by Delete.
                return Result(Access.Read, UseThread.Any, () => tool == null);
            }
        }

        private void TestDeleted()
        {
            if (IsDeleted)
            {
                throw Argument.ObjectIsNotDeletedViolation("this");
            }
        }

        /// <summary>Deletes the object.</summary>
        public void Delete()
        {
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                TestDeleted();
                if (dim != null)
                {
                    // The dimension is removed before the tool forgets the readout. Clearing tool
                    // last is what marks the readout deleted.
                    dim.Parent.Remove(dim);
                    dim = null;
                }

                tool.RemoveReadout(this);
                tool = null;
            });
        }
    }

    #endregion

    #region ReadoutField

    /// <summary>Defines a field that will be shown in the readout.</summary>
    /// <remarks>
    /// The ReadoutField structure is used as an argument by the Readout.SetFields method.
    /// Use this structure to show actual values in both the in-editor readout and the print-window readout.
    /// </remarks>
    [Serializable]
    public struct ReadoutField
    {
        private readonly string label;
        private readonly ValueConverter converter;

        /// <summary>Initializes a new instance of the ReadoutField structure.</summary>
        /// <param name="label">The suffix to show in the readout after the value of the field.</param>
        /// <param name="converter">The function to use to retrieve the value of the field.</param>
        public ReadoutField(string label, ValueConverter converter)
        {
            this.label = label;
            this.converter = converter;
        }

        /// <summary>Gets the suffix to show in the readout after the value of the field.</summary>
        /// <value>The suffix to show in the readout after the value of the field.</value>
        public string Label
        {
            // A default-constructed ReadoutField has a null label and converter, so it shows an
            // empty suffix and formats with DoubleConverter.
            get { return label ?? string.Empty; }
        }

        /// <summary>Gets the function to use to retrieve the value of the field.</summary>
        /// <value>The function to use to retrieve the value of the field.</value>
        public ValueConverter Converter
        {
            get { return converter ?? DoubleConverter.Instance; }
        }
    }

    #endregion

    #region ReadoutDimension

    internal class ReadoutDimension : MultiFieldUIDimension
    {
        private readonly Readout readout;

        public ReadoutDimension(UIObject parent, IUIDimensionGeometry geometry, Readout readout)
            : base(parent, geometry)
        {
            this.readout = readout;
            this.SelectableMode = SelectableModes.Always;
            base.UpdateFields();
        }

        public override IList<ValueInfo> ValueInfos
        {
            get
            {
                // The base constructor can read these before readout is assigned, so a null
                // readout falls back to the base behaviour.
                if (readout == null)
                {
                    return base.ValueInfos;
                }

                int fieldCount = readout.Fields.Count;
                var fieldInfos = new ValueInfo[fieldCount];
                for (int i = 0; i < fieldCount; i++)
                {
                    fieldInfos[i] = new ReadoutValueInfo(readout, i);
                }

                return fieldInfos;
            }
        }

        public override IList<object> Values
        {
            get
            {
                if (readout == null)
                {
                    return base.Values;
                }

                // Every field receives the same dimension value; each field's converter decides
                // how that one number is presented.
                double value = base.Value;
                int fieldCount = readout.Fields.Count;
                var fields = new object[fieldCount];
                for (int i = 0; i < fieldCount; i++)
                {
                    fields[i] = value;
                }

                return fields;
            }
        }
    }
    #endregion

    #region ReadoutValueInfo

    internal class ReadoutValueInfo : ValueInfo<double>
    {
        private readonly Readout readout;
        private readonly int field;

        public ReadoutValueInfo(Readout readout, int field)
        {
            this.readout = readout;
            this.field = field;
        }

        public override string LongName
        {
            get { return string.Empty; }
        }

        public override string ShortName
        {
            get { return readout.Fields[this.field].Label; }
        }

        /// <summary>
        /// The units argument is ignored; each field's converter does its own unit handling.
        /// </summary>
        public override string Format(double value, IUnits units)
        {
            return readout.Fields[field].Converter.Format(value);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            return readout.Fields[field].Converter.TryParse(valueString, out value);
        }

        public override int Compare(double valueA, double valueB)
        {
            return valueA.CompareTo(valueB);
        }

        public override bool IsValid(double value)
        {
            return true;
        }

        /// <summary>
        /// Conversions are identity because unit handling lives in the field converters. For
        /// example, 2.5 stays 2.5 both ways.
        /// </summary>
        public override double ConvertTo(double systemValue, IUnits units)
        {
            return systemValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return userValue;
        }
    }
    #endregion
}
