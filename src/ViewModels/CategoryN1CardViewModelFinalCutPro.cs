/*
 * Holds a string property and two settable commands for next and previous card; the empty
 * constructor leaves all three null.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace FinalCutPro.ViewModels
{
    public class CategoryN1CardViewModelFinalCutPro
    {
        string _collectionFinalCutPro;

        public string CollectionFinalCutPro
        {
            get { return _collectionFinalCutPro; }
            set { _collectionFinalCutPro = value; }
        }

        public ICommand NextButton1FinalCutPro { get; set; }

        public ICommand PreviousButton1FinalCutPro { get; set; }

        public CategoryN1CardViewModelFinalCutPro()
        {
        }
    }
}
