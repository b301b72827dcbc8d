using System;
using System.Globalization;
using Xamarin.Forms;

namespace DallaTix.Objects.Groups
{
    /// <summary>
    /// A sector group of the association, with its president and, where it has one, its vice president.
    /// </summary>
    public class UIPGroup
    {
        public string Title { get; }
        public string Description { get; }
        public GroupPresident President { get; }
        public GroupPresident VicePresident { get; }

        public UIPGroup(string title, string description, GroupPresident president, GroupPresident vicePresident = null)
        {
            Title = title;
            Description = description;
            President = president;
            VicePresident = vicePresident;
        }
    }

    public class GroupPresident
    {
        public string Name { get; }
        public string Company { get; }
        public string Description => $"{Name} ({Company})";

        public GroupPresident(string name, string company)
        {
            Name = name;
            Company = company;
        }
    }

    /// <summary>
    /// A president's row is visible only when the group has that president.
    /// </summary>
    public class GroupPresidentToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
