using System.Globalization;

namespace PSTSplitter
{
    /// <summary>
    /// The program's texts and resource keys are hidden and are not decoded here: Get(n) gives
    /// its number n as text, so each text shows as its number and equal numbers stay equal.
    /// </summary>
    public static class TextResources
    {
        public static string Get(int n)
        {
            return n.ToString(CultureInfo.InvariantCulture);
        }
    }
}
