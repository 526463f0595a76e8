using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FinalCutPro.ThemeResources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShapeTheme : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeTheme"/> class. Constructor.
        /// </summary>
        public ShapeTheme()
        {
            // Adds BorderRadius and BorderWidth as Int32 values; without this call none exist.
            InitializeComponent();
        }
    }
}
