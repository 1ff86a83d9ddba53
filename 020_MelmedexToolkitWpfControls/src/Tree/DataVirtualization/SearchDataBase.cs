/*
 * Adds a bindable SearchCriteria string, null by default, to the scrolling window state inherited
 * from IteratedDataBase. It has no change callback, so setting it triggers nothing in this class.
 */
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization;

public class SearchDataBase : IteratedDataBase
{
    #region DependencyProperties

    public static readonly DependencyProperty SearchCriteriaProperty =
        DependencyProperty.Register("SearchCriteria",
                                    typeof(string),
                                    typeof(SearchDataBase),
                                    new PropertyMetadata(null));

    #endregion

    #region Properties

    public string? SearchCriteria
    {
        get => (string?)GetValue(SearchCriteriaProperty);
        set => SetValue(SearchCriteriaProperty, value);
    }

    #endregion
}
