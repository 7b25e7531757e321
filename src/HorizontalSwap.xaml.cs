using System.Windows;
using System.Windows.Controls;

namespace InteractiveJewels
{
    /// <summary>
    /// Interaction logic for HorizontalSwap.xaml
    /// </summary>
    public partial class HorizontalSwap : UserControl
    {
        /// <summary>
        /// Hint arrow placed between two horizontally adjacent cells; it has no logic beyond its
        /// XAML.
        /// </summary>
        public HorizontalSwap()
        {
            InitializeComponent();
        }
    }
}
