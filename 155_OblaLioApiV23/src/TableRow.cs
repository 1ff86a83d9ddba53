using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Script-facing wrapper around one table row. It counts as deleted once the table is deleted
    /// or the row leaves the grid.
    /// </summary>
    public class TableRow : RemoteObject, IDeletable
    {
        #region Internal

        private Data data;

        internal TableRow(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableRow row)
        {
            this.data = new Data(table, row);
        }

        private OblaLio.Annotations.ITable Table
        {
            get
            {
                if (((IDeleteStateProvider)data.Table).IsDeleted)
                    throw Argument.ObjectIsNotDeletedViolation("this");
                return data.Table;
            }
        }

        /// <summary>
        /// Uses IsDeleted, so it throws both for a deleted table and for a row that was removed
        /// from the grid.
        /// </summary>
        private OblaLio.Annotations.TableRow Row
        {
            get
            {
                if (this.IsDeleted)
                    throw Argument.ObjectIsNotDeletedViolation("this");
                return data.Row;
            }
        }

        private struct Data
        {
            public readonly OblaLio.Annotations.ITable Table;
            public readonly OblaLio.Annotations.TableRow Row;
            public Data(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableRow row)
            {
                this = new Data();
                this.Table = table;
                this.Row = row;
            }
        }

        #endregion

        public double Height
        {
            get
            {
                return RemoteObject.Result<double>(Access.Read, UseThread.Any, 
                    (GetValue<double>)(() =>
                    {
                        return this.Row.Height;
                    }));
            }
            // The value is checked before the deferred write, so an invalid height fails in the
            // caller without touching the table.
            set
            {
                Argument.LengthIsPositive(nameof(value), value);
                RemoteObject.Execute(Access.Write, UseThread.Any, 
                    (Task)(() =>
                    {
                        this.Row.Height = value;
                        ((IAnnotation)this.Table).UpdateAnnotationLayout();
                    }));
            }
        }

        /// <summary>
        /// The index is resolved at call time, then one row is removed and the layout refreshed.
        /// </summary>
        public void Delete()
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    OblaLio.Annotations.ITable table = this.Table;
                    ITableGrid grid = table.Grid;
                    int index = grid.Rows.IndexOf(this.Row);
                    grid.DeleteRows(index, 1);
                    ((IAnnotation)table).UpdateAnnotationLayout();
                }));
        }

        /// <summary>
        /// Reads data directly rather than through Table or Row, so it never throws on a deleted
        /// object.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return ((IDeleteStateProvider)data.Table).IsDeleted || !data.Table.Grid.Rows.Contains(data.Row);
            }
        }
    }
}
