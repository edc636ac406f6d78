/*
 * Xunit facts that run the app through Program.Tap and the Phone helpers and check what it prints
 * and draws. They cover the splash log and first phrase, phrase shape, the fade around a refresh
 * and the interstitial on every tenth refresh. They also cover the bottom banner, saved and shared
 * pictures, link and text sharing, and the snapshot.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using MarcTron.Plugin.Controls;
using Obvono.Droid;
using Obvono.Example;
using SkiaSharp;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Obvono.Tests
{
    public class JobTests
    {
        static Label PhraseLabel => Phone.Page.FindByName<Label>("phraseLabel");

        [Fact]
        public void Opens_on_a_phrase_after_the_splash()
        {
            string[] lines = Phone.StartOutput.Split(Environment.NewLine);
            // Single demands exactly one [screen] line at start. The phrase is that line's text
            // after the prefix, so "[screen] Ridisegnare piazze" gives "Ridisegnare piazze".
            string phrase = lines.Single(line => line.StartsWith("[screen] ")).Substring("[screen] ".Length);

            Assert.Contains("D/X:SplashActivity: SplashActivity.OnCreate", lines);
            Assert.Contains("D/X:SplashActivity: Startup work is finished - starting MainActivity.", lines);
            Assert.True(char.IsUpper(phrase[0]), phrase);
        }

        [Fact]
        public void Phrase_is_three_parts_joined_by_single_spaces()
        {
            var data = new PhraseData();
            for (int i = 0; i < 200; i++)
            {
                string phrase = data.getPhrase();
                // Trimmed, with no double space and at least two spaces, a phrase has three or
                // more words, as in "Ridisegnare piazze sostenibili".
                Assert.Equal(phrase.Trim(), phrase);
                Assert.DoesNotContain("  ", phrase);
                Assert.True(phrase.Count(c => c == ' ') >= 2, phrase);
            }
        }

        [Fact]
        public void Refresh_swaps_the_phrase_while_faded_out()
        {
            Label label = PhraseLabel;
            // Waits out any fade from an earlier tap, so that before holds a settled phrase.
            Assert.True(Phone.WaitFor(() => !label.AnimationIsRunning("FadeTo")));
            string before = label.Text;
            // Stays -1 if the text never changes, which fails the final check.
            double opacityAtSwap = -1;
            PropertyChangedEventHandler swapped = (sender, e) =>
            {
                if (e.PropertyName == Label.TextProperty.PropertyName)
                {
                    opacityAtSwap = label.Opacity;
                }
            };
            label.PropertyChanged += swapped;

            Program.Tap(3);

            Assert.True(Phone.WaitFor(() => label.Text != before && label.Opacity == 1));
            label.PropertyChanged -= swapped;
            // The text must have changed while the label was fully transparent.
            Assert.Equal(0, opacityAtSwap);
        }

        [Fact]
        public void Interstitial_shows_at_every_tenth_count()
        {
            int taps = 1;
            // Button 3 refreshes. The first interstitial needs at most ten taps, wherever the ad
            // count stands when this fact starts.
            while (!Phone.Capture(() => Program.Tap(3)).Contains("[ad] interstitial YOUR_INTERSTITIAL_AD_UNIT_ID"))
            {
                Assert.True(++taps <= 10, "no interstitial in ten refresh taps");
            }
            // After an ad on tap k, taps k+1 to k+9 show none and tap k+10 shows one.
            for (int i = 1; i < 10; i++)
            {
                Assert.DoesNotContain("[ad] interstitial", Phone.Capture(() => Program.Tap(3)));
            }
            Assert.Contains("[ad] interstitial YOUR_INTERSTITIAL_AD_UNIT_ID", Phone.Capture(() => Program.Tap(3)));
        }

        [Fact]
        public void Banner_shows_50_high_at_the_bottom()
        {
            MTAdView banner = Phone.Page.Descendants().OfType<MTAdView>().Single();
            // The banner's Y is relative to its parent, so the parent's Y is added. For example, a
            // parent at 590 with a 50-high banner at Y 0 reaches 640.
            double bottom = Phone.OnMain(() => banner.Y + banner.Height + ((VisualElement)banner.Parent).Y);

            Assert.Equal(50, banner.Height);
            Assert.Equal(Phone.Page.Height, bottom);
            Assert.Contains($"[ad] banner YOUR_BANNER_AD_UNIT_ID {banner.Width}x50", Phone.StartOutput);
        }

        [Fact]
        public void Share_saves_a_png_of_the_frame_and_offers_it()
        {
            string path = Path.Combine(FileSystem.CacheDirectory, "Schermata.jpg");

            string output = Phone.Capture(() => Program.Tap(2));

            // The byte count after the parenthesis varies, so matching stops there.
            Assert.Contains($"[share] Condividi schermata: {path} (", output);
            View frame = Phone.Page.FindByName<View>("phraseFrame");
            using (SKBitmap png = SKBitmap.Decode(path))
            {
                // The PNG has three pixels per unit, rounded: a frame 120.2 wide makes a
                // 361-pixel-wide PNG.
                Assert.Equal(Math.Round(frame.Width * 3), png.Width);
                Assert.Equal(Math.Round(frame.Height * 3), png.Height);
                Assert.Equal(new SKColor(0xE5, 0xE5, 0xE5), png.GetPixel(png.Width / 2, 1));
                Assert.Contains(new SKColor(0x8B, 0, 0), png.Pixels);
            }
        }

        [Fact]
        public void Saving_a_picture_again_overwrites_it_at_the_returned_path()
        {
            var files = new FileService();

            files.SavePicture("Prova.png", new byte[] { 1, 2, 3 });
            // The shorter second write must replace the first. Appending would leave 1,2,3,4, and
            // overwriting without truncating would leave 4,2,3.
            string path = files.SavePicture("Prova.png", new byte[] { 4 });

            Assert.Equal(Path.Combine(FileSystem.CacheDirectory, "Prova.png"), path);
            Assert.Equal(new byte[] { 4 }, File.ReadAllBytes(path));
        }

        [Fact]
        public void Link_offers_the_web_link()
        {
            Assert.Contains("[share] Share Web Link: https://phrases-app.example", Phone.Capture(() => Program.Tap(1)));
        }

        [Fact]
        public void ShareText_offers_the_text()
        {
            string output = Phone.Capture(() => new ShareThings().ShareText("Ridisegnare piazze sostenibili").Wait());

            Assert.Contains("[share] Share Text: Ridisegnare piazze sostenibili", output);
        }

        [Fact]
        public void Snapshot_is_a_screen_sized_png_from_the_start()
        {
            using (Stream snapshot = Phone.OnMain(() => DependencyService.Get<ISnapshotService>().GetSnapshot(Phone.Page.FindByName<View>("phraseFrame"))))
            {
                // The stream must come back rewound to 0 for decoding to see the image.
                Assert.Equal(0, snapshot.Position);
                using (SKBitmap png = SKBitmap.Decode(snapshot))
                {
                    // Although only phraseFrame is passed, the image must match the full 1080 x
                    // 1920 screen.
                    Assert.Equal(1080, png.Width);
                    Assert.Equal(1920, png.Height);
                }
            }
        }
    }
}
