/*
 * Shows a WPF message box through enums whose numbers equal WPF's own, so Show converts between
 * them with plain casts in both directions. The short overload shows an OK box with no icon.
 */
namespace GarriVel.Tools
{
    using System.Windows;

    // The values are those of WPF's MessageBoxImage, MessageBoxButton and MessageBoxResult.
    public enum MsgBoxIcon
    {
        NONE = 0, QUESTION = 32
    }

    public enum MsgBoxButtons
    {
        OK = 0, YesNo = 4
    }

    public enum MsgBoxDefaultButton
    {
        First, Second
    }

    public enum MsgBoxResult
    {
        None = 0, OK = 1, Yes = 6, No = 7
    }

    public static class MsgBox
    {
        public static MsgBoxResult Show(string caption, string text)
        {
            return Show(caption, text, MsgBoxIcon.NONE, MsgBoxButtons.OK, MsgBoxDefaultButton.First);
        }

        public static MsgBoxResult Show(string caption, string text, MsgBoxIcon icon, MsgBoxButtons buttons, MsgBoxDefaultButton defaultButton)
        {
            var defaultResult = MessageBoxResult.OK;
            if (buttons == MsgBoxButtons.YesNo)
            {
                // The default result chooses which button is preselected: Second gives No and
                // First gives Yes. For an OK box the default stays OK.
                defaultResult = defaultButton == MsgBoxDefaultButton.Second ? MessageBoxResult.No : MessageBoxResult.Yes;
            }

            return (MsgBoxResult)MessageBox.Show(text, caption, (MessageBoxButton)buttons, (MessageBoxImage)icon, defaultResult);
        }
    }
}
