/*
 * Checks the view layer without running it. CommentConverter must show fallback text for empty
 * comments. MainPage.xaml's bindings and resource references must resolve against App.xaml's keyed
 * resources and the view model type. Both markup files are read as plain XML from the test output
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using MyPictureViewer.Converters;
using Xunit;

namespace MyPictureViewer.Tests
{
    public class ViewTests
    {
        [Fact]
        public void CommentConverterShowsNoCommentForAnEmptyComment()
        {
            var converter = new CommentConverter();

            // Null and empty both map to the fallback text. Any other comment passes through
            // unchanged, and converting back is not supported.
            Assert.Equal("No comment", converter.Convert(null, typeof(string), null, null));
            Assert.Equal("No comment", converter.Convert("", typeof(string), null, null));
            Assert.Equal("Commento 1", converter.Convert("Commento 1", typeof(string), null, null));
            Assert.Throws<NotImplementedException>(() => converter.ConvertBack("Commento 1", typeof(string), null, null));
        }

        [Fact]
        public void MainPageBindsToTheLocatorsViewModel()
        {
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            var app = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "App.xaml"));
            var page = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "MainPage.xaml"));
            // Maps each x:Key in App.xaml to the type its element names: "clr-namespace:NS" plus
            // the element name becomes "NS.Name". A type missing from App's assembly maps to null,
            // which fails the NotNull check below.
            var resources = app.Descendants().Where(e => e.Attribute(x + "Key") != null).ToDictionary(
                e => e.Attribute(x + "Key").Value,
                e => typeof(App).Assembly.GetType(e.Name.NamespaceName.Replace("clr-namespace:", "") + "." + e.Name.LocalName));

            // The root's DataContext names the locator resource and one of its properties. That
            // property's type is the view model that every other binding is checked against.
            var dataContext = page.Root.Attribute("DataContext").Value;
            var locatorType = resources[Regex.Match(dataContext, @"StaticResource (\w+)").Groups[1].Value];
            var viewModelType = locatorType.GetProperty(Regex.Match(dataContext, @"Binding (\w+)").Groups[1].Value).PropertyType;

            // Skips the DataContext value itself. For the rest, it checks the first path of any
            // value starting with "{Binding Name", plus every StaticResource reference. A key
            // absent from App.xaml makes the indexer throw KeyNotFoundException.
            foreach (var value in page.Descendants().Attributes().Select(a => a.Value).Where(v => v != dataContext))
            {
                var path = Regex.Match(value, @"^\{Binding (\w+)");
                Assert.True(!path.Success || viewModelType.GetProperty(path.Groups[1].Value) != null, value);
                foreach (Match resource in Regex.Matches(value, @"StaticResource (\w+)"))
                {
                    Assert.NotNull(resources[resource.Groups[1].Value]);
                }
            }
        }
    }
}
