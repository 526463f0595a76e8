using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FinalCutPro.ThemeResources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DarkTheme : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DarkTheme"/> class. Constructor.
        /// </summary>
        public DarkTheme()
        {
            // Adds the colours declared in DarkTheme.xaml; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
