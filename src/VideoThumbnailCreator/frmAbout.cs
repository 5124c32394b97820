namespace VideoThumbnailCreator
{
    public class frmAbout
    {
        /// <summary>
        /// The licence date that the licence check reads from the licence file.
        /// </summary>
        public static string LDT = "";
    }
}
