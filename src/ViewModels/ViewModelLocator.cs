using MyPictureViewer.Assets;

namespace MyPictureViewer.ViewModels
{
    /// <summary>
    /// This class contains references to the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            // One provider and one view model are created per locator, and loading starts here,
            // inside the MainViewModel constructor.
            var photoProvider = new PhotoProvider();
            MainViewModel = new MainViewModel(photoProvider);
        }

        /// <summary>
        /// Gets the main view model.
        /// </summary>
        public MainViewModel MainViewModel { get; private set; }
    }
}
