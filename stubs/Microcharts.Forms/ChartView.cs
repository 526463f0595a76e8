// Stand-in for Microcharts.Forms (not served here): a view holding its chart. On a phone a renderer draws it.
using Xamarin.Forms;

namespace Microcharts.Forms
{
    public class ChartView : View
    {
        public static readonly BindableProperty ChartProperty = BindableProperty.Create(nameof(Chart), typeof(DonutChart), typeof(ChartView));

        public DonutChart Chart
        {
            get => (DonutChart)GetValue(ChartProperty);
            set => SetValue(ChartProperty, value);
        }
    }
}
