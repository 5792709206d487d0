using System;
using System.Globalization;
using System.Windows.Data;
using EPortoCoreLib.Interfaces;
using EPortoCoreLib.Classes;

namespace EPortoAddIn.Classes.Converter
{
    /// <summary>
    /// Implements the WPF IValueConverter contract, the same type the
    /// IAddInManager.DataSourceConverter property holds, for mail merge data source values.
    /// </summary>
    public class MailMergeDataSourceConverter : IValueConverter
    {
        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
