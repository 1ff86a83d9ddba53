/*
 * Shows an ItemsControl's items as pages of tiles, with left and right page buttons and one button
 * per page. Setting Pages builds one command per page, tagged with its index, and running a
 * command sets Page. Each change to Page or PageCommands updates which page button is checked and
 * whether left and right are enabled. PagedTilePanel lays its children out in a Rows by Columns
 * grid per page. It works out its own page count from its child count during arrange, and it moves
 * between pages on the mouse wheel by sliding every page sideways by whole panel widths.
 */
using RalvoLio.Controls.Command;
using RalvoLio.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// Interaction logic for PagedTileList.xaml
    /// </summary>
    public partial class PagedTileList : ItemsControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PagedTileList()
        {
            // The left and right commands are created before InitializeComponent because the image
            // callbacks write straight into them, so they must exist before any image value is
            // applied.
            LeftButtonCommand = new CommandProxy();
            LeftButtonCommand.OnExecute += LeftButtonCommand_OnExecute;
            RightButtonCommand = new CommandProxy();
            RightButtonCommand.OnExecute += RightButtonCommand_OnExecute;

            InitializeComponent();
        }

        /// <summary>
        /// Clamps at the last page, so paging right on the last page does nothing; for example,
        /// Pages 3 and Page 2 gives Math.Min(2, 3) = 2.
        /// </summary>
        private void RightButtonCommand_OnExecute(ICommandViewModel sender)
        {
            //page up
            Page = Math.Min(Pages - 1, Page + 1);
        }

        /// <summary>
        /// Clamps at zero, so paging left from the first page leaves Page at 0.
        /// </summary>
        private void LeftButtonCommand_OnExecute(ICommandViewModel sender)
        {
            //page down
            Page = Math.Max(0, Page - 1);
        }

        /// <summary>
        /// Command to handle clicking on the left page button.
        /// </summary>
        public CommandProxy LeftButtonCommand
        {
            get => (CommandProxy)GetValue(LeftButtonCommandProperty);
            // The setter is private and goes through the read-only key, so outside code can read
            // the command but not replace it.
            private set => SetValue(LeftButtonCommandPropertyKey, value);
        }
        /// <summary>
        /// Command to handle clicking on the right page button.
        /// </summary>
        public CommandProxy RightButtonCommand
        {
            get => (CommandProxy)GetValue(RightButtonCommandProperty);
            private set => SetValue(RightButtonCommandPropertyKey, value);
        }

        /// <summary>
        /// Dependency property for the navigation button style.
        /// </summary>
        public Style ButtonStyle
        {
            get => (Style)GetValue(ButtonStyleProperty);
            set => SetValue(ButtonStyleProperty, value);
        }

        /// <summary>
        /// Dependency property of the number of logical pages.
        /// </summary>
        public int Pages
        {
            get => (int)GetValue(PagesProperty);
            set => SetValue(PagesProperty, value);
        }
        /// <summary>
        /// Builds a fresh command collection sized to the new page count; for example, Pages 3
        /// gives three proxies tagged 0, 1 and 2. Page itself is not changed here, so it can end up
        /// outside the new range.
        /// </summary>
        private static void PagesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            PagedTileList p = (PagedTileList)d;
            ObservableCollection<ICommandViewModel> commands = new ObservableCollection<ICommandViewModel>();
            // A count of zero or less gives an empty collection, so no page buttons are produced.
            for (int i = 0; i < (int)a.NewValue; i++)
            {
                CommandProxy command = new CommandProxy();
                command.Tag = i; //Used for switching pages.
                command.OnExecute += p.Command_OnExecute;
                commands.Add(command);
            }
            // Handlers are removed from the old proxies so that they stop changing Page once they
            // are replaced.
            if (p.PageCommands != null)
            {
                foreach (ICommandViewModel c in p.PageCommands)
                {
                    c.OnExecute -= p.Command_OnExecute;
                }
            }
            // Assigning the collection fires PageCommandsPropertyChanged, which syncs the checked
            // and enabled states with the new buttons.
            p.PageCommands = commands;
        }

        /// <summary>
        /// Relies on the sender being a CommandProxy whose Tag holds an int; only the proxies built
        /// in PagesPropertyChanged meet that, and the cast throws for anything else.
        /// </summary>
        private void Command_OnExecute(ICommandViewModel sender)
        {
            int page = (int)((CommandProxy)sender).Tag;
            Page = page;
        }

        /// <summary>
        /// Dependency property identifying the current page.
        /// </summary>
        public int Page
        {
            get => (int)GetValue(PageProperty);
            set => SetValue(PageProperty, value);
        }
        /// <summary>
        /// Every change of Page, whether from the arrows, a page button or a binding, runs both
        /// updates so the button states follow the current page.
        /// </summary>
        private static void PagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            PagedTileList p = (PagedTileList)d;
            p.UpdateSelectedNavButton();
            p.UpdatePageButtonsEnabled();
        }
        /// <summary>
        /// PageCommands is null until Pages first changes; until then there are no page buttons
        /// to update.
        /// </summary>
        private void UpdateSelectedNavButton()
        {
            if (PageCommands == null)
            {
                return;
            }
            // At most one proxy ends up checked, the one whose index equals Page; if Page is out
            // of range, none is checked.
            for (int i = 0; i < PageCommands.Count; i++)
            {
                ((CommandProxy)PageCommands[i]).Checked = (i == Page);
            }
        }

        /// <summary>
        /// Dependency property indicating the grid rows dimension.
        /// </summary>
        public int Rows
        {
            get => (int)GetValue(RowsProperty);
            set => SetValue(RowsProperty, value);
        }
        /// <summary>
        /// Dependency property indicating the grid columns dimension.
        /// </summary>
        public int Columns
        {
            get => (int)GetValue(ColumnsProperty);
            set => SetValue(ColumnsProperty, value);
        }
        /// <summary>
        /// ImageSource dependency property applied to the left page button.
        /// </summary>
        public ImageSource LeftButtonImage
        {
            get => (ImageSource)GetValue(LeftButtonImageProperty);
            set => SetValue(LeftButtonImageProperty, value);
        }
        private static void LeftButtonImagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            PagedTileList p = (PagedTileList)d;
            // The new image is copied onto the command as it changes, so a button bound to the
            // command's image follows this property.
            p.LeftButtonCommand.Image = (ImageSource)a.NewValue;
        }
        /// <summary>
        /// ImageSource dependency property applied to the right page button.
        /// </summary>
        public ImageSource RightButtonImage
        {
            get => (ImageSource)GetValue(RightButtonImageProperty);
            set => SetValue(RightButtonImageProperty, value);
        }
        private static void RightButtonImagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            PagedTileList p = (PagedTileList)d;
            p.RightButtonCommand.Image = (ImageSource)a.NewValue;
        }

        /// <summary>
        /// Dependency property for binding the list of page command proxies.
        /// </summary>
        public ObservableCollection<ICommandViewModel> PageCommands
        {
            get => (ObservableCollection<ICommandViewModel>)GetValue(PageCommandsProperty);
            set => SetValue(PageCommandsProperty, value);
        }
        private static void PageCommandsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            PagedTileList p = (PagedTileList)d;
            p.UpdateSelectedNavButton();
            p.UpdatePageButtonsEnabled();
        }

        /// <summary>
        /// Dependency property for the style of the left and right page navigation buttons.
        /// </summary>
        public Style PageNavButtonStyle
        {
            get => (Style)GetValue(PageNavButtonStyleProperty);
            set => SetValue(PageNavButtonStyleProperty, value);
        }

        /// <summary>
        /// For example, with Pages 3, Page 0 disables left and enables right, and Page 2 enables
        /// left and disables right. With Pages 1 or 0, both are disabled.
        /// </summary>
        private void UpdatePageButtonsEnabled()
        {
            LeftButtonCommand.Enabled = (Page > 0);
            RightButtonCommand.Enabled = (Page < Pages - 1);
        }

        public static readonly DependencyPropertyKey LeftButtonCommandPropertyKey = DependencyProperty.RegisterReadOnly("LeftButtonCommand", typeof(CommandProxy), typeof(PagedTileList), new PropertyMetadata(null));
        static DependencyProperty LeftButtonCommandProperty = LeftButtonCommandPropertyKey.DependencyProperty;

        public static readonly DependencyPropertyKey RightButtonCommandPropertyKey = DependencyProperty.RegisterReadOnly("RightButtonCommand", typeof(CommandProxy), typeof(PagedTileList), new PropertyMetadata(null));
        static DependencyProperty RightButtonCommandProperty = RightButtonCommandPropertyKey.DependencyProperty;

        public static readonly DependencyProperty ButtonStyleProperty = DependencyProperty.Register("ButtonStyle", typeof(Style), typeof(PagedTileList), new PropertyMetadata(null));

        /// <summary>
        /// Because the callback runs only when the value actually changes, leaving Pages at its
        /// default of 0 never builds the page commands.
        /// </summary>
        public static readonly DependencyProperty PagesProperty = DependencyProperty.Register("Pages", typeof(int), typeof(PagedTileList), new PropertyMetadata(0, PagesPropertyChanged));

        public static readonly DependencyProperty PageProperty = DependencyProperty.Register("Page", typeof(int), typeof(PagedTileList), new PropertyMetadata(0, PagePropertyChanged));

        public static readonly DependencyProperty RowsProperty = DependencyProperty.Register("Rows", typeof(int), typeof(PagedTileList), new PropertyMetadata(0));

        public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(int), typeof(PagedTileList), new PropertyMetadata(0));

        public static readonly DependencyProperty LeftButtonImageProperty = DependencyProperty.Register("LeftButtonImage", typeof(ImageSource), typeof(PagedTileList), new PropertyMetadata(null, LeftButtonImagePropertyChanged));

        public static readonly DependencyProperty RightButtonImageProperty = DependencyProperty.Register("RightButtonImage", typeof(ImageSource), typeof(PagedTileList), new PropertyMetadata(null, RightButtonImagePropertyChanged));

        public static readonly DependencyProperty PageCommandsProperty = DependencyProperty.Register("PageCommands", typeof(ObservableCollection<ICommandViewModel>), typeof(PagedTileList), new PropertyMetadata(null, PageCommandsPropertyChanged));

        public static readonly DependencyProperty PageNavButtonStyleProperty = DependencyProperty.Register("PageNavButtonStyle", typeof(Style), typeof(PagedTileList), new PropertyMetadata(null));

        private void ItemsPresenter_MouseWheel(object sender, MouseWheelEventArgs e)
        {

        }
    }

    /// <summary>
    /// Panel that places children in fixed-size cells, filling each page row by row before moving
    /// on to the next page; only the page at index Page falls inside the panel's bounds.
    /// </summary>
    class PagedTilePanel : Panel
    {
        /// <summary>
        /// Dependency property for binding the amount of rows.
        /// </summary>
        public int Rows
        {
            get => (int)GetValue(RowsProperty);
            set => SetValue(RowsProperty, value);
        }

        /// <summary>
        /// Dependency property for binding the amount of columns.
        /// </summary>
        public int Columns
        {
            get => (int)GetValue(ColumnsProperty);
            set => SetValue(ColumnsProperty, value);
        }

        /// <summary>
        /// Dependency property for binding the selected page.
        /// </summary>
        public int Page
        {
            get => (int)GetValue(PageProperty);
            set => SetValue(PageProperty, value);
        }
        private static void PagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            PagedTilePanel p = (PagedTilePanel)d;
            p.InvalidateArrange();
        }

        /// <summary>
        /// Dependency property for binding the amount of pages.
        /// </summary>
        public int Pages
        {
            get => (int)GetValue(PagesProperty);
            set => SetValue(PagesProperty, value);
        }

        /// <summary>
        /// A negative wheel delta moves forward a page and a positive one moves back. The outer
        /// Math.Max keeps Page at 0 when Pages is 0; for example, Math.Min(-1, 1) = -1, and
        /// Math.Max(0, -1) = 0.
        /// </summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            if (e.Delta < 0)
            {
                //page up
                Page = Math.Max(0, Math.Min(Pages - 1, Page + 1));
            }
            else if (e.Delta > 0)
            {
                //page down.
                Page = Math.Max(0, Page - 1);
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Every child takes a slot in order, whatever its size or visibility.
            int count = InternalChildren.Count;
            int perPage = Rows * Columns;
            // Pages is recomputed on every arrange; for example, 10 children in 2 rows by 3
            // columns gives 6 per page and Math.Ceiling(10 / 6.0) = 2 pages. With no children this
            // gives 0.
            Pages = (int)Math.Ceiling((double)count / perPage);
            // When the children shrink below the current page, Page is pulled back to the last
            // page, or to 0 if there are none. The change to Page then invalidates arrange again.
            if (Page >= Pages)
            {
                Page = Math.Max(0, Pages - 1);
            }

            // Each cell takes an equal share of the panel, so children are sized by the grid
            // rather than by their own desired size.
            double width = finalSize.Width / Columns;
            double height = finalSize.Height / Rows;

            int pos = 0;
            for (int p = 0; p < Pages; p++)
            {
                for (int r = 0; r < Rows; r++)
                {
                    for (int c = 0; c < Columns; c++)
                    {
                        if (pos < count)
                        {
                            // Each page is placed one panel width to the right of the one before
                            // it, and the whole strip is shifted left by Page widths. For example,
                            // with a width of 300 and Page 1, cell 0 of page 1 lands at x = 0 +
                            // 300 - 300 = 0, while page 0 sits at x = -300.
                            Point location = new Point((width * c) + (p * finalSize.Width) - (Page * finalSize.Width), height * r);
                            Size size = new Size(width, height);
                            Rect rect = new Rect(location, size);

                            // Each child is measured with the cell size just before it is
                            // arranged, so its desired size matches the rect it gets.
                            InternalChildren[pos].Measure(rect.Size);
                            InternalChildren[pos].Arrange(rect);
                        }
                        // The position still advances past the last child, so the unused slots on
                        // the final page are simply skipped.
                        pos++;
                    }
                }
            }

            // The base arrange returns finalSize, so the panel reports the full size it was given,
            // not the size of one page of tiles.
            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Dependency property for the amount of rows.
        /// </summary>
        public static readonly DependencyProperty RowsProperty = DependencyProperty.Register("Rows", typeof(int), typeof(PagedTilePanel), new PropertyMetadata(1));

        /// <summary>
        /// Dependency property for the amount of columns.
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(int), typeof(PagedTilePanel), new PropertyMetadata(1));

        /// <summary>
        /// Dependency property for binding the selected page.
        /// </summary>
        public static readonly DependencyProperty PageProperty = DependencyProperty.Register("Page", typeof(int), typeof(PagedTilePanel), new PropertyMetadata(0, PagePropertyChanged));

        /// <summary>
        /// Dependency property for binding the amount of pages.
        /// </summary>
        public static readonly DependencyProperty PagesProperty = DependencyProperty.Register("Pages", typeof(int), typeof(PagedTilePanel), new PropertyMetadata(0));
    }
}
