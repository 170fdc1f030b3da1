/*
 * Photo source contract: LoadPhotos fills Photos, then DataAvailable signals completion.
 */
using System;
using System.Collections.Generic;

namespace MyPictureViewer.Assets
{
    public interface IPhotoProvider
    {
        event EventHandler DataAvailable;

        IList<PhotoInfo> Photos { get; set; }

        void LoadPhotos();
    }
}
