/*
 * Builds a fixed set of eleven photo records on a thread-pool thread. It then raises DataAvailable
 * back on the synchronization context captured when the provider was constructed. Callers
 * subscribe to DataAvailable, call LoadPhotos, and read Photos inside the handler. Inside a design
 * tool nothing is loaded and the event is not raised.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;

namespace MyPictureViewer.Assets
{
    public class PhotoProvider : IPhotoProvider
    {
        public event EventHandler DataAvailable;

        private readonly SynchronizationContext context;

        public PhotoProvider()
        {
            // Captured at construction so OnDataAvailable can post back to the thread that created
            // the provider.
            context = SynchronizationContext.Current;
        }

        public void LoadPhotos()
        {
            if (DesignerProperties.IsInDesignTool)
                return;

            ThreadPool.QueueUserWorkItem(o =>
                                       {
                                           Photos = new List<PhotoInfo>();

                                           // Runs for i = 1 through 11, giving eleven entries.
                                           for (int i = 1; i < 12; i++)
                                           {
                                               var photo = new PhotoInfo()
                                               {
                                                   Comment = "Commento " + i,
                                                   ImageUri = String.Format("http://localhost:1366/Images/Photo ({0}).jpg", i)
                                               };

                                               Photos.Add(photo);
                                           }

                                           OnDataAvailable();
                                       });
        }

        #region IPhotoProvider Members

        public IList<PhotoInfo> Photos { get; set; }

        #endregion

        private void OnDataAvailable()
        {
            if (DataAvailable != null)
                context.Post(o => DataAvailable(this, EventArgs.Empty), null);
        }


    }
}
