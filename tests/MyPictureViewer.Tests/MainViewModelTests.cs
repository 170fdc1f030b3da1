/*
 * Drives MainViewModel and PhotoProvider on the calling thread, which Dispatcher.Run treats as the
 * UI thread. The tests cover loading, the next and previous commands, and the design-tool guard.
 * Photos come in through posted work, so each test pumps the dispatcher until Photos is set before
 * asserting.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using MyPictureViewer.Assets;
using MyPictureViewer.ViewModels;
using Xunit;

// The tests share the one dispatcher and the design-tool flag.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyPictureViewer.Tests
{
    public class MainViewModelTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so Application.Current is reset before every
        /// test. Dispatcher.Run reports errors to Application.Current.
        /// </summary>
        public MainViewModelTests()
        {
            // As on the plug-in's UI thread, App makes this thread post through the dispatcher.
            new App();
        }

        private static MainViewModel Load()
        {
            var viewModel = new ViewModelLocator().MainViewModel;
            // Run returns once Photos is set. It also returns if no work is queued for ten seconds
            // while Photos is still null, so a stalled load fails the asserts instead of blocking
            // forever.
            Deployment.Current.Dispatcher.Run(() => viewModel.Photos != null);
            return viewModel;
        }

        [Fact]
        public void LoadsElevenPhotosOnTheUiThread()
        {
            var viewModel = new ViewModelLocator().MainViewModel;
            int photosThread = 0;
            // Records the thread that raised the Photos change. Other property names keep the
            // earlier value, so 0 means the change never fired.
            viewModel.PropertyChanged += (sender, e) => photosThread = e.PropertyName == "Photos" ? Environment.CurrentManagedThreadId : photosThread;
            Deployment.Current.Dispatcher.Run(() => viewModel.Photos != null);

            Assert.Equal(Environment.CurrentManagedThreadId, photosThread);
            Assert.True(viewModel.PhotoAvailable);
            Assert.Equal(11, viewModel.Photos.Count);
            Assert.Equal("Commento 1", viewModel.Photos[0].Comment);
            Assert.Equal("http://localhost:1366/Images/Photo (1).jpg", viewModel.Photos[0].ImageUri);
            Assert.Equal("Commento 11", viewModel.Photos[10].Comment);
        }

        [Fact]
        public void NextAndPreviousStopAtTheEnds()
        {
            var viewModel = Load();

            // The first Next is expected to land on photo 1. Previous from there is expected to
            // stay on it.
            viewModel.NextCommand.Execute(null);
            Assert.Equal("Commento 1", viewModel.SelectedImage.Comment);
            viewModel.PreviousCommand.Execute(null);
            Assert.Equal("Commento 1", viewModel.SelectedImage.Comment);

            // Eleven more Next calls would go past the last of the eleven photos, so the selection
            // must stop at photo 11.
            for (int i = 0; i < 11; i++)
            {
                viewModel.NextCommand.Execute(null);
            }
            Assert.Equal("Commento 11", viewModel.SelectedImage.Comment);
        }

        [Fact]
        public void NextGoesOnFromAPickInTheList()
        {
            var viewModel = Load();

            // Photos[4] holds "Commento 5", so Next must move to the following item in the list.
            viewModel.SelectedImage = viewModel.Photos[4];
            viewModel.NextCommand.Execute(null);
            Assert.Equal("Commento 6", viewModel.SelectedImage.Comment);

            // A PhotoInfo that is not in the list makes Next start again from the first photo.
            viewModel.SelectedImage = new PhotoInfo();
            viewModel.NextCommand.Execute(null);
            Assert.Equal("Commento 1", viewModel.SelectedImage.Comment);
        }

        [Fact]
        public void LoadsNothingInADesignTool()
        {
            // The flag is static and shared by all tests, so finally clears it even when an assert
            // fails.
            DesignerProperties.IsInDesignTool = true;
            try
            {
                var provider = new PhotoProvider();
                bool raised = false;
                provider.DataAvailable += (sender, e) => raised = true;
                provider.LoadPhotos();
                // The sleep gives any background load time to post its result. Run with no
                // condition then drains only what is already queued and returns once the queue is
                // empty.
                Thread.Sleep(200);
                Deployment.Current.Dispatcher.Run();

                Assert.Null(provider.Photos);
                Assert.False(raised);
            }
            finally
            {
                DesignerProperties.IsInDesignTool = false;
            }
        }
    }
}
