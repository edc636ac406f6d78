/*
 * Captures the current activity's whole window as PNG data in a memory stream rewound to its
 * start.
 */
using System.IO;

using Android.Graphics;
using Xamarin.Forms;

[assembly: Dependency(typeof(Obvono.Droid.SnapshotService))]

namespace Obvono.Droid
{
    public class SnapshotService : ISnapshotService
    {
        private Android.App.Activity _currentActivity;

        public Stream GetSnapshot(Xamarin.Forms.View view)
        {
            _currentActivity = Xamarin.Forms.Forms.Context as Android.App.Activity;

            // The root of the decor view spans the entire window, so the image shows more than the
            // passed view.
            var v = _currentActivity.Window.DecorView.RootView;

            using (var bitmap = Bitmap.CreateBitmap(v.Width, v.Height, Bitmap.Config.Argb8888))
            using (var canvas = new Canvas(bitmap))
            {
                v.Draw(canvas);

                // Left undisposed because the caller reads it after return; only the bitmap and
                // canvas are released here.
                MemoryStream stream = new MemoryStream();
                bitmap.Compress(Bitmap.CompressFormat.Png, 90, stream); // this is a .png file
                // Rewinds after writing so a reader starts at the first PNG byte rather than the
                // end.
                stream.Position = 0;

                //here return image buffer
                return stream;
            }
        }
    }
}
