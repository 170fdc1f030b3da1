/*
 * Bindable photo record pairing an image address with its caption.
 */
namespace MyPictureViewer.Assets
{
    public class PhotoInfo
    {
        public string Comment { get; set; }

        public string ImageUri { get; set; }
    }
}
