/*
 * Opens the system share sheet through Xamarin.Essentials for plain text, a link, or a file at a
 * given path, and awaits each request.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Obvono
{
    public class ShareThings
    {
        public async Task ShareText(string text)
        {
            await  Share.RequestAsync(new ShareTextRequest
            {
                Text = text,
                Title = "Share Text"
            });
        }

        public async Task ShareUri(string uri)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = uri,
                Title = "Share Web Link"
            });
        }

        /// <summary>
        /// The path must name an existing file, since ShareFile shares that file.
        /// </summary>
        public async Task ShareImage(string path)
        {
            // Enabled before the ShareFileRequest is built, because Essentials gates that request
            // behind these experimental flags.
            ExperimentalFeatures.Enable("ShareFileRequest_Experimental");
            ExperimentalFeatures.Enable("OpenFileRequest_Experimental");
            ExperimentalFeatures.Enable("EmailAttachments_Experimental");

            await Share.RequestAsync(new ShareFileRequest
            {
                Title = "Condividi schermata",
                File = new ShareFile(path)
            });
        }
    }
}
