// A plain stand-in for the device part of Xamarin.Essentials, whose netstandard build throws for
// FileSystem and Share: the cache folder lies on this machine, and the share sheet prints what it
// offers.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>
        /// The app's cache folder, beside the app on this machine; made when missing.
        /// </summary>
        public static string CacheDirectory =>
            Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "cache")).FullName;
    }

    public static class ExperimentalFeatures
    {
        // File sharing is no longer experimental, so there is nothing left to switch on.
        public static void Enable(params string[] featureNames)
        {
        }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine($"[share] {request.Title}: {request.Text ?? request.Uri}");
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareFileRequest request)
        {
            string path = request.File.FullPath;
            Console.WriteLine($"[share] {request.Title}: {path} ({new FileInfo(path).Length} bytes)");
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string Uri { get; set; }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public ShareFile File { get; set; }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }
}
