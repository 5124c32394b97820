namespace Licensing
{
    internal static class LocalizedText
    {
        /// <summary>
        /// Gives the text in the program's language. Only English ships, so the text comes back
        /// as it is.
        /// </summary>
        public static string Translate(string text)
        {
            return text;
        }
    }
}
