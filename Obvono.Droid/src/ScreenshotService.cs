/*
 * Renders the native Android view behind a Xamarin.Forms view onto an ARGB bitmap of the same size
 * and returns it as PNG bytes.
 */
using System.IO;

using Android.Graphics;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Dependency(typeof(Obvono.Droid.ScreenshotService))]

namespace Obvono.Droid
{
    public class ScreenshotService : IScreenshotService
    {
        public byte[] Capture(View view)
        {
            var renderer = view.GetRenderer();

            Android.Views.View v = renderer.View;

            // A view not yet laid out has zero width or height, which bitmap creation rejects.
            using (var bitmap = Bitmap.CreateBitmap(v.Width, v.Height, Bitmap.Config.Argb8888))
            using (var canvas = new Canvas(bitmap))
            {
                v.Draw(canvas);

                using (MemoryStream stream = new MemoryStream())
                {
                    // PNG is lossless, so the quality value 90 is ignored.
                    bitmap.Compress(Bitmap.CompressFormat.Png, 90, stream); // this is a .png file

                    return stream.ToArray();
                }
            }
        }
    }
}
