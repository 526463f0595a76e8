using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FinalCutPro.ThemeResources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LightTheme : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LightTheme"/> class. Constructor.
        /// </summary>
        public LightTheme()
        {
            // Adds the colours declared in LightTheme.xaml; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
