using System.Windows;
using System.Windows.Controls;

namespace InteractiveJewels
{
    /// <summary>
    /// Interaction logic for VerticalSwap.xaml
    /// </summary>
    public partial class VerticalSwap : UserControl
    {
        /// <summary>
        /// Hint arrow placed between two vertically adjacent cells; it has no logic beyond its
        /// XAML.
        /// </summary>
        public VerticalSwap()
        {
            InitializeComponent();
        }
    }
}
