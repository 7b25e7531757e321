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
            // Cycles through the playable colours, 1 to 6, and wraps back to 1.
            JewelControl.JewelColor = JewelControl.JewelColor % 6 + 1;
        }
    }
}
