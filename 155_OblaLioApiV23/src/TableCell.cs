using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Script-facing wrapper around one cell of a table annotation. It holds the table and the
    /// internal cell and re-checks on every access that both still exist.
    /// </summary>
    public class TableCell : RemoteObject, IRichText
    {
        #region internal

        private Data data;

        internal TableCell(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableCell cell)
        {
            this.data = new Data(table, cell);
        }

        /// <summary>
        /// Also throws once the cell has left the grid, for example after its row or column was
        /// deleted. A stale wrapper therefore fails instead of editing a detached cell.
        /// </summary>
        private OblaLio.Annotations.TableCell Cell
        {
            get
            {
                if (((IDeleteStateProvider)data.Table).IsDeleted
                    || (!data.Table.Grid.Cells.Contains(data.Cell)))
                    throw Argument.ObjectIsNotDeletedViolation("this");
                return data.Cell;
            }
        }

        /// <summary>
        /// Built fresh on each use, so every edit goes through the Cell check and picks up the
        /// current text object.
        /// </summary>
        private TableCellEditor Editor
        {
            get
            {
                return new TableCellEditor(this.data.Table, this.Cell);
            }
        }

        /// <summary>
        /// Runs the action inside the table's backup and layout refresh, so one property change is
        /// one undoable step.
        /// </summary>
        private void Edit(Action<IText> action)
        {
            TableCellEditor.Edit(this.data.Table, this.Cell, action);
        }

        /// <summary>
        /// Both fields are readonly and set once, so the wrapper never points at another cell
        /// later.
        /// </summary>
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

        /// <summary>
        /// Spacing maps left/top/right/bottom onto LeftMargin, SpaceBefore, RightMargin and
        /// SpaceAfter. The setter must keep the same pairing so a read and write round-trips.
        /// </summary>
        public Spacing Margin
        {
            get
            {
                return RemoteObject.Result<Spacing>(Access.Read, UseThread.Any, 
                    (GetValue<Spacing>)(() =>
                    {
                        OblaLio.Annotations.ITextProperties props = Cell.Text.Properties;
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
                            ITextProperties properties = text.Properties;
                            properties.LeftMargin = value.Left;
                            properties.RightMargin = value.Right;
                            properties.SpaceBefore = value.Top;
                            properties.SpaceAfter = value.Bottom;
                        }));
                    }));
            }
        }

        /// <summary>
        /// Read from the first paragraph only. The setter writes every paragraph, so after a set
        /// the two agree.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment
        {
            get
            {
                return RemoteObject.Result<HorizontalAlignment>(Access.Read, UseThread.Any, 
                    (GetValue<HorizontalAlignment>)(() =>
                    {
                        // First() throws if the text has no paragraphs.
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
                            TextAlignType internalValue = TextAlignmentHelper.ToInternal(value);
                            // Layout updates are suspended while each paragraph is changed, so
                            // layout is recomputed once rather than per paragraph.
                            using (TextHelper.DisabledLayoutUpdate(text))
                            {
                                foreach (ITextParagraph paragraph in text.Paragraphs)
                                    paragraph.Properties.TextAlign = internalValue;
                            }
                        }));
                    }));
            }
        }

        /// <summary>
        /// This is the full text length, so it is one past the last valid 0-based index used by the
        /// editing methods.
        /// </summary>
        public int EndIndex
        {
            get
            {
                return RemoteObject.Result<int>(Access.Read, UseThread.Main, 
                    (GetValue<int>)(() =>
                    {
                        return Cell.Text.TextLength;
                    }));
            }
        }

        /// <summary>
        /// The index is 0-based. The range is clamped to the text, and an empty result does
        /// nothing.
        /// </summary>
        public void DeleteText(int index, int length)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    this.Editor.DeleteText(index, length);
                }));
        }

        public void InsertText(int index, string text)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    this.Editor.InsertText(index, text);
                }));
        }

        public void ReplaceText(int index, int length, string text)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    Editor.ReplaceText(index, length, text);
                }));
        }

        public void ReplaceText(string text)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    Editor.ReplaceText(text);
                }));
        }

        public void SetFontName(string fontName)
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        FontName = fontName
                    };
                    Editor.SetFontProperties(props);
                }));
        }

        /// <summary>
        /// Only this overload checks for an empty name. The whole-text overload passes the name
        /// through unchecked.
        /// </summary>
        public void SetFontName(string fontName, int index, int length)
        {
            Argument.StringIsNotEmpty("fontName", fontName);
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    FontProperties props = new FontProperties()
                    {
                        FontName = fontName
                    };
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

        /// <summary>
        /// Only this overload checks that the size is positive. The whole-text overload passes the
        /// size through unchecked.
        /// </summary>
        public void SetFontSize(double fontSize, int index, int length)
        {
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
