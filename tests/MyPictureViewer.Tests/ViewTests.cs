using System;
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

            Assert.Equal("No comment", converter.Convert(null, typeof(string), null, null));
            Assert.Equal("No comment", converter.Convert("", typeof(string), null, null));
            Assert.Equal("Commento 1", converter.Convert("Commento 1", typeof(string), null, null));
            Assert.Throws<NotImplementedException>(() => converter.ConvertBack("Commento 1", typeof(string), null, null));
        }
    }
}
