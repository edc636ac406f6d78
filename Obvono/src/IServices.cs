/*
 * Declares platform hooks to snapshot a view as a stream, save named picture bytes, and capture
 * view bytes.
 */
using System.IO;
using Xamarin.Forms;

namespace Obvono {
    public interface ISnapshotService
    {
        Stream GetSnapshot(View view);
    }

    public interface IFileService
    {
        string SavePicture(string name, byte[] data);
    }

    public interface IScreenshotService
    {
        byte[] Capture(View view);
    }
}
