namespace MIRINIA.Constants
{
    /// <summary>
    /// Constants shared by both panel models.
    /// </summary>
    public class FSconstants
    {
        /// <summary>
        /// The characters a frame byte is sent as, one per nibble (upper-case hex).
        /// </summary>
        public static readonly byte[] CODEC = System.Text.Encoding.ASCII.GetBytes("0123456789ABCDEF");
    };
}
