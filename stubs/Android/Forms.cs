// A plain stand-in for Xamarin.Forms' Android platform: it runs Forms on the stand-in device's
// main thread, lays the page out on a phone screen, shows each label's text as a line of output,
// and draws elements through SkiaSharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using SkiaSharp;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new AndroidPlatformServices();
            // Xamarin.Forms reads the real display and idiom; this stub fixes a phone of 1080 x
            // 1920 pixels at scale 3, which is 360 x 640 units.
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.Support.V7.App.AppCompatActivity
    {
        /// <summary>
        /// Puts the application's page on the screen, lays it out and shows each label's text.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            Page page = application.MainPage;
            Window.DecorView.AddView(new VisualElementRenderer(page));
            page.IsPlatformEnabled = true;
            foreach (VisualElement element in page.Descendants().OfType<VisualElement>())
            {
                element.IsPlatformEnabled = true;
            }
            // Laid out once, synchronously, at the whole 360 x 640 screen; Xamarin.Forms instead
            // lays out in Android's layout passes and again on each size change.
            page.Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
            // Xamarin.Forms prints nothing here; this stub writes each label's text, and every
            // later change to it, as a [screen] line.
            foreach (Label label in page.Descendants().OfType<Label>())
            {
                Console.WriteLine($"[screen] {label.Text}");
                label.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == Label.TextProperty.PropertyName)
                    {
                        Console.WriteLine($"[screen] {label.Text}");
                    }
                };
            }
        }
    }

    public interface IVisualElementRenderer
    {
        global::Android.Views.View View { get; }
    }

    public static class VisualElementExtensions
    {
        public static IVisualElementRenderer GetRenderer(this VisualElement self)
        {
            // Xamarin.Forms returns the renderer already attached to the element, or null; this
            // stub builds a new one on every call.
            return new VisualElementRenderer(self);
        }
    }

    /// <summary>
    /// The Android view of an element: its laid-out size in pixels, and a drawing of the element
    /// and its children.
    /// </summary>
    class VisualElementRenderer : global::Android.Views.View, IVisualElementRenderer
    {
        readonly VisualElement element;

        public VisualElementRenderer(VisualElement element)
        {
            this.element = element;
        }

        static float Density => (float)Device.Info.ScalingFactor;

        public global::Android.Views.View View => this;

        public override int Width => (int)Math.Round(element.Width * Density);

        public override int Height => (int)Math.Round(element.Height * Density);

        public override void Draw(Canvas canvas)
        {
            canvas.Skia.Save();
            canvas.Skia.Scale(Density);
            Draw(canvas.Skia, element);
            canvas.Skia.Restore();
        }

        static void Draw(SKCanvas canvas, VisualElement element)
        {
            var bounds = new Rectangle(0, 0, element.Width, element.Height);
            if (element.BackgroundColor.A > 0)
            {
                using (var paint = new SKPaint { Color = ToSkia(element.BackgroundColor) })
                {
                    canvas.DrawRect(0, 0, (float)element.Width, (float)element.Height, paint);
                }
            }
            if (element is Label label)
            {
                Text.Draw(canvas, label.Text, label.FontFamily, label.FontSize, label.TextColor,
                          label.HorizontalTextAlignment, bounds);
            }
            else if (element is Button button)
            {
                Text.Draw(canvas, button.Text, button.FontFamily, button.FontSize, button.TextColor,
                          TextAlignment.Center, new Rectangle(button.Padding.Left, button.Padding.Top,
                          element.Width - button.Padding.HorizontalThickness, element.Height - button.Padding.VerticalThickness));
            }
            foreach (VisualElement child in element.LogicalChildren.OfType<VisualElement>())
            {
                canvas.Save();
                canvas.Translate((float)child.X, (float)child.Y);
                Draw(canvas, child);
                canvas.Restore();
            }
        }

        internal static SKColor ToSkia(Color color)
        {
            return new SKColor((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255),
                               (byte)(color.A * 255));
        }
    }

    /// <summary>
    /// Text wrapped at word breaks to a width, measured and drawn with the same lines.
    /// </summary>
    static class Text
    {
        static readonly Dictionary<string, SKTypeface> typefaces = new Dictionary<string, SKTypeface>();

        public static Size Measure(string text, string fontFamily, double fontSize, double width)
        {
            using (SKPaint paint = CreatePaint(fontFamily, fontSize))
            {
                List<string> lines = Wrap(paint, text, width);
                return new Size(lines.Max(line => paint.MeasureText(line)), lines.Count * paint.FontSpacing);
            }
        }

        public static void Draw(SKCanvas canvas, string text, string fontFamily, double fontSize, Color color,
                                TextAlignment alignment, Rectangle area)
        {
            using (SKPaint paint = CreatePaint(fontFamily, fontSize))
            {
                paint.Color = VisualElementRenderer.ToSkia(color.IsDefault ? Color.Black : color);
                List<string> lines = Wrap(paint, text, area.Width);
                float y = (float)(area.Y + (area.Height - lines.Count * paint.FontSpacing) / 2) - paint.FontMetrics.Ascent;
                foreach (string line in lines)
                {
                    // Start, Center and End are 0, 1 and 2: none, half or all of the spare width
                    // goes before the line.
                    double x = area.X + (area.Width - paint.MeasureText(line)) * ((int)alignment / 2.0);
                    canvas.DrawText(line, (float)x, y, paint);
                    y += paint.FontSpacing;
                }
            }
        }

        static List<string> Wrap(SKPaint paint, string text, double width)
        {
            var lines = new List<string>();
            string line = null;
            foreach (string word in (text ?? "").Split(' '))
            {
                string longer = line == null ? word : line + " " + word;
                if (line != null && paint.MeasureText(longer) > width)
                {
                    lines.Add(line);
                    longer = word;
                }
                line = longer;
            }
            lines.Add(line);
            return lines;
        }

        // An Android asset font is named by its path under Assets, a hash sign, then its name.
        static SKPaint CreatePaint(string fontFamily, double fontSize)
        {
            string key = fontFamily ?? "";
            if (!typefaces.TryGetValue(key, out SKTypeface typeface))
            {
                int hash = key.IndexOf('#');
                typeface = hash < 0
                    ? SKTypeface.FromFamilyName(fontFamily)
                    : SKTypeface.FromFile(System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", key.Substring(0, hash)));
                typefaces[key] = typeface;
            }
            return new SKPaint { Typeface = typeface, TextSize = (float)fontSize, IsAntialias = true };
        }
    }

    class AndroidPlatformServices : IPlatformServices
    {
        public string RuntimePlatform => Device.Android;

        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

        /// <summary>
        /// Xamarin.Forms follows the phone's night-mode setting; this stub always reports Light.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            Looper.MainLooper.Post(action);
        }

        public Ticker CreateTicker()
        {
            return new FrameTicker();
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(state => Looper.MainLooper.Post(() =>
            {
                if (!callback())
                {
                    timer.Dispose();
                }
            }), null, interval, interval);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Xamarin.Forms has the native view measure itself; this stub measures only Label and
            // Button text and gives any other element zero size.
            if (view is Label label)
            {
                return new SizeRequest(Text.Measure(label.Text, label.FontFamily, label.FontSize, widthConstraint));
            }
            if (view is Button button)
            {
                Thickness padding = button.Padding;
                Size text = Text.Measure(button.Text, button.FontFamily, button.FontSize,
                                         widthConstraint - padding.HorizontalThickness);
                return new SizeRequest(new Size(text.Width + padding.HorizontalThickness,
                                                text.Height + padding.VerticalThickness));
            }
            return new SizeRequest(Size.Zero);
        }

        // Android's sizes, in scaled pixels.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                default:
                    return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            // Xamarin.Forms looks the name up among Android's colors; this stub ignores the name
            // and returns Color.Default.
            return Color.Default;
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("The stand-in phone has no network.");
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException();
        }

        public void OpenUriAction(Uri uri)
        {
            throw new NotSupportedException();
        }

        public void QuitApplication()
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Sends animation frames, about 60 a second while enabled, on the main thread.
    /// </summary>
    class FrameTicker : Ticker
    {
        Timer timer;

        protected override void EnableTimer()
        {
            timer = new Timer(state => Looper.MainLooper.Post(() => SendSignals()), null, 0, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    class PhoneInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize =>
            new Size(PixelScreenSize.Width / ScalingFactor, PixelScreenSize.Height / ScalingFactor);

        public override double ScalingFactor => 3;
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            // Xamarin.Forms fills this dictionary with the Device.Styles entries, such as
            // BodyStyle; this stub's dictionary is empty, so those keys find nothing.
            return new ResourceDictionary();
        }
    }
}
