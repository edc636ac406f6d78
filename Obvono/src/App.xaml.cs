/*
 * Loads the app's XAML, then makes a new MainPage its root.
 */
using Xamarin.Forms;

namespace Obvono
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            MainPage = new MainPage();
        }
    }
}
