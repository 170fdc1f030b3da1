/*
 * Exposes the photos, the selected photo and next/previous commands for the main view. The
 * constructor subscribes to the provider before starting its load. When DataAvailable arrives, the
 * provider's list is copied into an observable collection and PhotoAvailable turns true. The
 * commands and the SelectedImage setter share the index field to step through Photos.
 */
using System;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using MyPictureViewer.Assets;
using System.Windows.Controls;

namespace MyPictureViewer.ViewModels
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the MainViewModel class.
        /// </summary>
        public MainViewModel(IPhotoProvider provider)
        {
            this.NextCommand = new RelayCommand(OnNext);
            this.PreviousCommand = new RelayCommand(OnPrevious);

            // Subscribing before LoadPhotos ensures the handler is attached when the provider
            // checks for listeners.
            provider.DataAvailable += OnDataAvailable;

            provider.LoadPhotos();
        }

        public RelayCommand NextCommand { get; private set; }

        public RelayCommand PreviousCommand { get; private set; }

        private ObservableCollection<PhotoInfo> photos;

        public ObservableCollection<PhotoInfo> Photos
        {
            get
            {
                return photos;
            }
            set
            {
                if (value != photos)
                {
                    photos = value;
                    RaisePropertyChanged("Photos");
                }
            }
        }

        private PhotoInfo selectedImage;

        /// <summary>
        /// Position of SelectedImage in Photos; starts at -1, as nothing is selected yet, and is
        /// kept in step by the SelectedImage setter and the commands.
        /// </summary>
        private int index = -1;
        public PhotoInfo SelectedImage
        {
            get
            {
                return selectedImage;
            }
            set
            {
                if (value != selectedImage)
                {
                    selectedImage = value;
                    // Keeps index in step when the view sets the selection directly; a value not
                    // in Photos, such as null, yields -1.
                    index = Photos.IndexOf(value);
                    RaisePropertyChanged("SelectedImage");
                }
            }
        }

        private bool photoAvailable;

        public bool PhotoAvailable
        {
            get
            {
                return photoAvailable;
            }
            set
            {
                if (value != photoAvailable)
                {
                    photoAvailable = value;
                    RaisePropertyChanged("PhotoAvailable");
                }
            }
        }

        private void OnDataAvailable(object sender, EventArgs e)
        {
            // The cast ties this handler to the concrete PhotoProvider type to read its Photos.
            var provider = (PhotoProvider)sender;

            PhotoAvailable = true;

            Photos = new ObservableCollection<PhotoInfo>(provider.Photos);
        }

        private void OnNext()
        {
            // Pre-increments, then clamps to the last position: from -1 the first press selects
            // item 0, and at the final item the index stays put.
            index = Math.Min(++index, Photos.Count - 1);
            SelectedImage = Photos[index];
        }

        private void OnPrevious()
        {
            // Clamped at 0, so from -1 or 0 the first photo is selected.
            index = Math.Max(--index, 0);
            SelectedImage = Photos[index];
        }
    }
}
