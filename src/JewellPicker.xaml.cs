using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace InteractiveJewels
{
    /// <summary>
    /// Interaction logic for JewellPicker.xaml
    /// </summary>
    public partial class JewellPicker : UserControl
    {
        public JewellPicker()
        {
            InitializeComponent();
        }

        private void JewelPicker_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Cycles through all seven colour indices, 0 to 6, and wraps back to 0.
            JewelControl.JewelColor = (JewelControl.JewelColor + 1) % 7;
        }
    }
}
