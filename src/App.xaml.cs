using System.Windows;

namespace InteractiveJewels
{    
    public partial class App : Application
    {
    }
}
