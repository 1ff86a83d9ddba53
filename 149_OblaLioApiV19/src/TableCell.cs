/*
 * Exposes one cell of an annotation table as a remote object, with reads and writes run through
 * RemoteObject.Result and RemoteObject.Execute under a read or write access mode. Each public
 * member re-resolves the stored table and cell through the checked Table and Cell getters, which
 * throw once the table is deleted or the cell has left the grid. Text edits and font changes go
 * through a newly built TableCellEditor, whose range-taking methods first clamp the range to the
 * cell text. Cell-level properties go through Edit instead. Both paths back up the table before
 * changing it and refresh its annotation layout afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;

namespace OblaLio.Api.V19
{
    public class TableCell : RemoteObject, IRichText
    {
        #region internal

        /// <summary>
        /// Holds the table and cell captured at construction; only the constructor assigns it, so a
        /// cell that has left the grid stays rejected for this wrapper.
        /// </summary>
        private Data data;

        internal TableCell(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableCell cell)
        {
            this.data = new Data(table, cell);
        }

        private OblaLio.Annotations.ITable Table
        {
            get
            {
                // Any member that reaches the table through here throws once the table reports
                // itself deleted.
                if (((IDeleteStateProvider)data.Table).IsDeleted)
                    throw Argument.ObjectIsNotDeletedViolation("this");
                return data.Table;
            }
        }

        private OblaLio.Annotations.TableCell Cell
        {
            get
            {
                // The cell is also rejected when the grid's cell collection no longer contains it,
                // even while the table itself still exists.
                if (((IDeleteStateProvider)data.Table).IsDeleted
                    || (!data.Table.Grid.Cells.Contains(data.Cell)))
                    throw Argument.ObjectIsNotDeletedViolation("this");
                return data.Cell;
            }
        }

        private TableCellEditor Editor
        {
            get
            {
                // Built anew on each access, so every text operation gets an editor bound to the
                // current cell text; reading this.Cell applies the deletion check first.
                return new TableCellEditor(this.data.Table, this.Cell);
            }
        }

        private void Edit(Action<IText> action)
        {
            // Runs the action on the cell text between a table backup and a layout update; see
            // TableCellEditor.Apply.
            TableCellEditor.Edit(this.data.Table, this.Cell, action);
        }

        private struct Data
        {
            public readonly OblaLio.Annotations.ITable Table;
            public readonly OblaLio.Annotations.TableCell Cell;

            public Data(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableCell cell)
            {
                this = new Data();
                this.Table = table;
                this.Cell = cell;
            }
        }

        #endregion

        public TableRow Row
        {
            get
            {
                return RemoteObject.Result<TableRow>(Access.Read, UseThread.Any, 
                    (GetValue<TableRow>)(() =>
                    {
                        OblaLio.Annotations.ITable table = this.Table;
                        OblaLio.Annotations.TableCell cell = this.Cell;
                        // Scans rows in grid order and wraps the first one whose cells contain
                        // this cell; null is returned when no row holds it.
                        foreach (OblaLio.Annotations.TableRow row in table.Grid.Rows)
                            if (row.Cells.Contains(cell))
                                return new TableRow(table, row);
                        return (TableRow)null;
                    }));
            }
        }

        public TableColumn Column
        {
            get
            {
                return RemoteObject.Result<TableColumn>(Access.Read, UseThread.Any, 
                    (GetValue<TableColumn>)(() =>
                    {
                        OblaLio.Annotations.ITable table = this.Table;
                        OblaLio.Annotations.TableCell cell = this.Cell;
                        ITableGrid grid = table.Grid;
                        foreach (OblaLio.Annotations.TableRow row in grid.Rows)
                        {
                            // The cell's position within its row is used as its column index: a
                            // cell that is third in its row maps to Columns[2].
                            int indexOfColumn = row.Cells.IndexOf(cell);
                            if (indexOfColumn >= 0)
                                return new TableColumn(table, grid.Columns[indexOfColumn]);
                        }
                        return (TableColumn)null;
                    }));
            }
        }

        public VerticalAlignment VerticalAlignment
        {
            get
            {
                return RemoteObject.Result<VerticalAlignment>(Access.Read, UseThread.Any, 
                    (GetValue<VerticalAlignment>)(() =>
                    {
                        return Cell.VerticalAlignment.ToExternal();
                    }));
            }
            set
            {
                RemoteObject.Execute(Access.Write, UseThread.Any, 
                    (Task)(() =>
                    {
                        this.Edit((Action<IText>)(text =>
                        {
                            // The text parameter is unused here; the alignment is stored on the
                            // cell itself, and Edit still supplies the backup and the layout
                            // refresh.
                            Cell.VerticalAlignment = value.ToInternal();
                        }));
                    }));
            }
        }

        public Spacing Margin
        {
            get
            {
                return RemoteObject.Result<Spacing>(Access.Read, UseThread.Any, 
                    (GetValue<Spacing>)(() =>
                    {
                        OblaLio.Annotations.ITextProperties props = Cell.Text.Properties;
                        // The argument order pairs SpaceBefore with Top and SpaceAfter with
                        // Bottom, the same pairing the setter uses.
                        return new Spacing(props.LeftMargin, props.SpaceBefore, props.RightMargin, props.SpaceAfter);
                    }));
            }
            set
            {
                RemoteObject.Execute(Access.Write, UseThread.Any, 
                    (Task)(() =>
                    {
                        this.Edit((Action<IText>)(text =>
                        {
                            // All four values are written on every set, so a caller changing one
                            // side must pass the other three unchanged.
                            ITextProperties properties = text.Properties;
                            properties.LeftMargin = value.Left;
                            properties.RightMargin = value.Right;
                            properties.SpaceBefore = value.Top;
                            properties.SpaceAfter = value.Bottom;
                        }));
                    }));
            }
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get
            {
                return RemoteObject.Result<HorizontalAlignment>(Access.Read, UseThread.Any, 
                    (GetValue<HorizontalAlignment>)(() =>
                    {
                        // Only the first paragraph is read, so text whose paragraphs differ
                        // reports the first paragraph's alignment; First throws if the text has no
                        // paragraphs.
                        return TextAlignmentHelper.ToExternal(Cell.Text.Paragraphs.First().Properties.TextAlign);
                    }));
            }
            set
            {
                RemoteObject.Execute(Access.Write, UseThread.Any, 
                    (Task)(() =>
                    {
                        this.Edit((Action<IText>)(text =>
                        {
                            // Converted once, then written to every paragraph, so the getter,
                            // which reads only the first paragraph, sees the same value.
                            TextAlignType internalValue = TextAlignmentHelper.ToInternal(value);
                            // The loop runs inside the scope returned by DisabledLayoutUpdate,
                            // which is disposed once all paragraphs are set.
                            using (TextHelper.DisabledLayoutUpdate(text))
                            {
                                foreach (ITextParagraph paragraph in text.Paragraphs)
                                    paragraph.Properties.TextAlign = internalValue;
                            }
                        }));
                    }));
            }
        }

        public IList<Callout> Callouts
        {
            get
            {
                // Unlike most members here, Callouts and EndIndex are requested with
                // UseThread.Main rather than UseThread.Any.
                return RemoteObject.Result<IList<Callout>>(Access.Read, UseThread.Main, 
                    (GetValue<IList<Callout>>)(() =>
                    {
                        return Callout.GetCallouts(this.Table, this.Editor);
                    }));
            }
        }

        public int EndIndex
        {
            get
            {
                return RemoteObject.Result<int>(Access.Read, UseThread.Main, 
                    (GetValue<int>)(() =>
                    {
                        // Length of the cell text, which is the same bound the editor clamps
                        // ranges against.
                        return Cell.Text.TextLength;
                    }));
            }
        }

        public void DeleteText(int index, int length)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    // The editor clamps the range to the cell text and does nothing when it ends
                    // up empty, so out-of-range arguments are narrowed rather than rejected.
                    this.Editor.DeleteText(index, length);
                }));
        }

        public void InsertText(int index, string text)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    // Insert is not clamped: the index goes to the editor as given and is shifted
                    // by one there.
                    this.Editor.InsertText(index, text);
                }));
        }

        public void ReplaceText(int index, int length, string text)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    // Inserts the new text before removing the old range; nothing changes when
                    // both the clamped length and the text are empty.
                    Editor.ReplaceText(index, length, text);
                }));
        }

        public void ReplaceText(string text)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    // Null or empty text returns without touching the cell, so this overload
                    // cannot clear it.
                    Editor.ReplaceText(text);
                }));
        }

        public void SetFontName(string fontName)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    // Only FontName is filled in, and it is applied to the whole cell text without
                    // checking the name.
                    FontProperties props = new FontProperties()
                    {
                        FontName = fontName
                    };
                    Editor.SetFontProperties(props);
                }));
        }

        public void SetFontName(string fontName, int index, int length)
        {
            // Checked before Execute is entered, so an empty name fails without running the edit.
            Argument.StringIsNotEmpty("fontName", fontName);
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        FontName = fontName
                    };
                    // The editor clamps the range; a range that clamps to zero length changes
                    // nothing.
                    Editor.SetFontProperties(props, index, length);
                }));
        }

        public void SetFontSize(double fontSize)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        FontSize = fontSize
                    };
                    Editor.SetFontProperties(props);
                }));
        }

        public void SetFontSize(double fontSize, int index, int length)
        {
            // The whole-text overload above skips this check; only this ranged one requires a
            // positive size.
            Argument.LengthIsPositive("fontSize", fontSize);
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        FontSize = fontSize
                    };
                    Editor.SetFontProperties(props, index, length);
                }));
        }

        public void SetBold(bool bold)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        Bold = bold
                    };
                    // The remaining Set methods follow the same pattern: one attribute set in
                    // FontProperties, applied to either the whole text or a clamped range.
                    Editor.SetFontProperties(props);
                }));
        }

        public void SetBold(bool bold, int index, int length)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        Bold = bold
                    };
                    Editor.SetFontProperties(props, index, length);
                }));
        }

        public void SetItalic(bool italic)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        Italic = italic
                    };
                    Editor.SetFontProperties(props);
                }));
        }

        public void SetItalic(bool italic, int index, int length)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        Italic = italic
                    };
                    Editor.SetFontProperties(props, index, length);
                }));
        }

        public void SetUnderline(bool underline)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        Underline = underline
                    };
                    Editor.SetFontProperties(props);
                }));
        }

        public void SetUnderline(bool underline, int index, int length)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        Underline = underline
                    };
                    Editor.SetFontProperties(props, index, length);
                }));
        }

        public void SetStrikethrough(bool strikethrough)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        Strikethrough = strikethrough
                    };
                    Editor.SetFontProperties(props);
                }));
        }

        public void SetStrikethrough(bool strikethrough, int index, int length)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        Strikethrough = strikethrough
                    };
                    Editor.SetFontProperties(props, index, length);
                }));
        }

        public void SetCharacterSpacing(double spacing)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        CharacterSpace = spacing
                    };
                    Editor.SetFontProperties(props);
                }));
        }

        public void SetCharacterSpacing(double spacing, int index, int length)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        CharacterSpace = spacing
                    };
                    Editor.SetFontProperties(props, index, length);
                }));
        }
    }
}
