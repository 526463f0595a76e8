/*
 * Selectable theme entry for binding. Only IsSelected raises change notifications through
 * SetProperty, so later changes to ThemeId, Title or Description do not notify bound views.
 */
using FinalCutPro.ViewModels;
using static FinalCutPro.ThemeManagerFinalCutPro;

namespace FinalCutPro.Models
{
    public class AppTheme : ObservableObject
    {
        private bool _isSelected;
        public ThemesFinalCutPro ThemeId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool IsSelected  { get => _isSelected; set => this.SetProperty(ref _isSelected, value); }



    }
}
