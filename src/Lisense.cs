namespace PSTSplitter
{
    /// <summary>
    /// Licence information held by the main window.
    /// </summary>
    public class Lisense
    {
    }
}
