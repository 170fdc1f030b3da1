/*
 * One-way binding converter that shows a value's text, or "No comment" when the value is null or
 * its text is empty.
 */
using System;
using System.Windows.Data;

namespace MyPictureViewer.Converters
{
    public class CommentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var original = value == null ? null : value.ToString();

            return String.IsNullOrEmpty(original) ? "No comment" : original;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only display is supported; converting back always throws.
            throw new NotImplementedException();
        }
    }
}
