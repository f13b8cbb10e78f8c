using MonoTouch.UIKit;

namespace cybeRaiOS
{
    public class NavigationHelper
    {
        #region Public Static Properties
        /// <summary>
        /// Current UINavigationController that is active
        /// </summary>
        public static UINavigationController CurrentNavigationController = null;

        #endregion
    }
}
