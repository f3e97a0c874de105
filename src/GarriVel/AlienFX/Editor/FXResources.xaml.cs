/*
 * Cancels a TextBlock's tooltip whenever its text fits the width the TextBlock was rendered at. It
 * measures the text with the TextBlock's own font settings, so the tooltip opens only when that
 * width is too small.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;

namespace GarriVel.AlienFX.Editor {
    /// <summary>
    /// FXResources
    /// </summary>
    public partial class FXResources : System.Windows.ResourceDictionary {
        
        private void TextBlock_ToolTipOpening(object sender, ToolTipEventArgs e) {
            // If the sender is not a TextBlock, the tooltip is left alone and opens normally.
            var textBlock = sender as TextBlock;
            if (textBlock != null) {
                var typeface = new Typeface(textBlock.FontFamily, 
                                            textBlock.FontStyle, 
                                            textBlock.FontWeight, 
                                            textBlock.FontStretch);
                // For example, text measured at 120 units inside a 100-unit-wide TextBlock goes
                // past its edge, so the tooltip opens.
                var formattedText = new FormattedText(textBlock.Text, 
                                                      CultureInfo.CurrentCulture,
                                                      textBlock.FlowDirection,
                                                      typeface, 
                                                      textBlock.FontSize,
                                                      textBlock.Foreground);

                // Equal widths count as fitting, and setting Handled stops the tooltip from
                // opening.
                if (formattedText.Width <= textBlock.RenderSize.Width) {
                    e.Handled = true;
                }
            }
        }

    }
}
