// A plain stand-in for the Android device: activities, the main thread, the log, views and
// bitmaps, as far as the app's head calls them. Bitmaps are drawn with SkiaSharp.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using SkiaSharp;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }
    }

    public class Activity : Context
    {
        public Window Window { get; } = new Window();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        public virtual void OnBackPressed()
        {
        }

        internal void Launch()
        {
            // Android runs OnCreate, OnStart and OnResume when it starts an activity; this stub
            // calls only OnCreate, with a null bundle, and then OnResume.
            OnCreate(null);
            OnResume();
        }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }
}

namespace Android.Content
{
    public class Context
    {
        /// <summary>
        /// Creates the intent's activity on the main thread, then calls OnCreate and OnResume.
        /// </summary>
        public void StartActivity(Intent intent)
        {
            Looper.MainLooper.Post(() => ((App.Activity)Activator.CreateInstance(intent.Type)).Launch());
        }
    }

    public class Intent
    {
        public Intent(Context packageContext, Type type)
        {
            Type = type;
        }

        internal Type Type { get; }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    /// <summary>
    /// The one main thread: it runs every posted action in turn.
    /// </summary>
    public class Looper
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;

        Looper()
        {
            thread = new Thread(() =>
            {
                foreach (Action action in queue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public static Looper MainLooper { get; } = new Looper();

        public bool IsCurrentThread => Thread.CurrentThread == thread;

        public void Post(Action action)
        {
            queue.Add(action);
        }
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static void Debug(string tag, string message)
        {
            // Android's Log.d writes to logcat and returns an int; this stub prints a "D/tag:
            // message" line to standard output instead.
            Console.WriteLine($"D/{tag}: {message}");
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // The app's resource ids are final already: no library's ids are to be brought in step.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.App.Activity
    {
    }
}

namespace Android.Views
{
    public class View
    {
        ViewGroup parent;

        /// <summary>
        /// The width in pixels.
        /// </summary>
        public virtual int Width => 0;

        public virtual int Height => 0;

        public View RootView => parent == null ? this : parent.RootView;

        public virtual void Draw(Canvas canvas)
        {
        }

        internal void SetParent(ViewGroup group)
        {
            parent = group;
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        /// <summary>
        /// Android's ViewGroup reports its own laid-out width; this stub reports the widest child's
        /// width, or 0 when there are no children.
        /// </summary>
        public override int Width => children.Select(child => child.Width).DefaultIfEmpty().Max();

        public override int Height => children.Select(child => child.Height).DefaultIfEmpty().Max();

        public void AddView(View child)
        {
            children.Add(child);
            child.SetParent(this);
        }

        public override void Draw(Canvas canvas)
        {
            foreach (View child in children)
            {
                child.Draw(canvas);
            }
        }
    }

    public class Window
    {
        public ViewGroup DecorView { get; } = new ViewGroup();
    }
}

namespace Android.Graphics
{
    public sealed class Bitmap : IDisposable
    {
        Bitmap(int width, int height)
        {
            Skia = new SKBitmap(width, height);
        }

        public enum Config
        {
            Argb8888
        }

        public enum CompressFormat
        {
            Png
        }

        internal SKBitmap Skia { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0)
            {
                throw new ArgumentException("width and height must be > 0");
            }
            return new Bitmap(width, height);
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            return Skia.Encode(stream, SKEncodedImageFormat.Png, quality);
        }

        public void Dispose()
        {
            Skia.Dispose();
        }
    }

    public sealed class Canvas : IDisposable
    {
        public Canvas(Bitmap bitmap)
        {
            Skia = new SKCanvas(bitmap.Skia);
        }

        internal SKCanvas Skia { get; }

        public void Dispose()
        {
            Skia.Dispose();
        }
    }
}
