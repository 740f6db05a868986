using System.Resources;
using System.Threading;

namespace Cysatro.Utilities
{
    /// <summary>
    /// Text lookup shared by the resource holders of the program.
    /// </summary>
    public class ResourceUtilities
    {
        /// <summary>
        /// Returns the text of the key in the current UI culture, falling back to the neutral one.
        /// </summary>
        public static string getString(string key, ResourceManager rm)
        {
            return rm.GetString(key, Thread.CurrentThread.CurrentUICulture);
        }
    }
}
