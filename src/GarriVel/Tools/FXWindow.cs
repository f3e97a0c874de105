namespace GarriVel.Tools
{
    using System.Windows;

    /// <summary>
    /// The window that the update dialogs derive from.
    /// </summary>
    public class FXWindow : Window
    {
    }
}
