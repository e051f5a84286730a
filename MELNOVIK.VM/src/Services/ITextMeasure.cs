/*
 * Measures text size for a width, font size and optional font.
 */
namespace MELNOVIK.Services
{
    public interface ITextMeasure
    {
        double MeasureTextSize(string text, double width, double fontSize, string fontName = null);
    }
}
