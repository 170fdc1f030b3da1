// Plays the Silverlight plug-in: starts App, makes the resource "Locator" that App.xaml declares
// (the markup is not loaded here), and sends the user's clicks, given as arguments, through the
// UI thread's dispatcher as the view would.
using System;
using System.Windows;
using MyPictureViewer;
using MyPictureViewer.Converters;
using MyPictureViewer.ViewModels;

var app = new App();
app.RaiseStartup();
Console.WriteLine("RootVisual: " + app.RootVisual);

var dispatcher = Deployment.Current.Dispatcher;
var viewModel = new ViewModelLocator().MainViewModel;
dispatcher.Run(() => viewModel.Photos != null);

var converter = new CommentConverter();
foreach (var click in args)
{
    dispatcher.BeginInvoke(() =>
    {
        if (click == "next")
        {
            viewModel.NextCommand.Execute(null);
        }
        else if (click == "previous")
        {
            viewModel.PreviousCommand.Execute(null);
        }
        else
        {
            viewModel.SelectedImage = viewModel.Photos[int.Parse(click) - 1];
        }
    });
    dispatcher.Run();

    var photo = viewModel.SelectedImage;
    Console.WriteLine("{0}: {1} {2}", click, converter.Convert(photo?.Comment, typeof(string), null, null), photo?.ImageUri);
}

dispatcher.Run();
app.RaiseExit();
