// Stand-in for the IntelliAbb.Xamarin.Controls package: a check box with the members the XAML sets.
using Xamarin.Forms;

namespace IntelliAbb.Xamarin.Controls
{
    public class Checkbox : View
    {
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(Checkbox), false, BindingMode.TwoWay);

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public string Shape { get; set; }

        public string Design { get; set; }
    }
}
