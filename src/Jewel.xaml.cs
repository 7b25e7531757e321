/*
 * Represents one cell of the board. It holds its grid position, a colour index and game flags, and
 * its setters turn colour, selection and reachability into the background, border thickness and
 * opacity of JewelBorder.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace InteractiveJewels
{
    /// <summary>
    /// Interaction logic for Jewel.xaml
    /// </summary>
    public partial class Jewel : UserControl
    {
        private int jewelColor = 1;
        /// <summary>
        /// Index 0 is black, and 1 to 6 are the colours that JewellPicker cycles through. A colour
        /// value outside 0 to 6 makes the JewelColor setter throw IndexOutOfRangeException.
        /// </summary>
        Color[] colors = { Colors.Black, Colors.Red, Colors.Green, Colors.Blue, Colors.White, Colors.Yellow, Colors.Purple};
        private bool isSelected = false;
        private bool isReachable = true;
        public Jewel()
        {
            InitializeComponent();
        }
        public int X { get; set; }
        public int Y { get; set; }
        public bool IsSelected 
        {
            get 
            { 
                return isSelected; 
            }
            set 
            { 
                
                isSelected = value;
                if (value)
                {
                    JewelBorder.BorderThickness = new Thickness(40);
                }
                else
                {
                    JewelBorder.BorderThickness = new Thickness(0);
                }
            } 
        }
        /// <summary>
        /// The main window sets this for cells in a line of three, and for cells whose colour has
        /// been copied down during a fall, until the fall ends.
        /// </summary>
        public bool IsRemoved { get; set; }
        public int WillFall { get; set; }
        public int JewelColor 
        {
            get 
            {
                return jewelColor;
            }

            set 
            { 
                
                jewelColor = value; 
                // The brush is rebuilt on every set, so the new colour shows at once. A value
                // outside the colors array throws here, after jewelColor has already been stored.
                JewelBorder.Background = new SolidColorBrush(colors[value]);
            } 
        }
        public bool IsReachable 
        {
            get
            {
                return isReachable;
            }
            set
            {
                isReachable = value;
                if (!value)
                {
                    JewelBorder.Opacity = 0.3;
                }
                else
                {
                    // ClearValue drops the local 0.3, so the border goes back to its style or
                    // default opacity instead of being forced to 1.
                    JewelBorder.ClearValue(OpacityProperty);
                }
            }
        }
    }
}
