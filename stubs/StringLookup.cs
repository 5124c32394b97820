// Stand-in for the program's hidden string table. The table itself is not part of this
// source and is not rebuilt: every id gives string.Empty, so whatever rests on hidden text
// (ffmpeg's arguments, the licence file's name and keys, dialog filters, message texts)
// works with an empty string.
namespace Licensing
{
    internal static class StringLookup
    {
        public static string Get(int id)
        {
            return string.Empty;
        }

        public static string GetString(int id)
        {
            return string.Empty;
        }

        public static string c249858cd3e8625189e31b8f54d8cf976(int id)
        {
            return string.Empty;
        }
    }
}
