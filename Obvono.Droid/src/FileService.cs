/*
 * Saves picture bytes to a file in the app cache directory and returns that file's full path.
 */
using System.IO;

using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(Obvono.Droid.FileService))]

namespace Obvono.Droid
{
   public class FileService : IFileService
    {
        public string SavePicture(string name, byte[] data)
        {
            string path = Path.Combine(FileSystem.CacheDirectory, name);

            // Replaces any file already at that path.
            File.WriteAllBytes(path, data);

            return path;
        }
    }
}
