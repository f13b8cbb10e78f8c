/*
 * Opens and closes the add screen modally from whichever navigation controller NavigationHelper
 * currently holds.
 */
using MonoTouch.UIKit;

namespace cybeRaiOS
{
    public class cybeRaNavigationService : INavigationService
    {
        #region INavigationService Member
        public void NavigateToAddNewTankVorgang()
        {
            AddNewTankViewController viewController = new AddNewTankViewController();

            // The wrapper gives the add screen a navigation bar for its Cancel and Save items.
            UINavigationController newNavigationController = new UINavigationController(viewController);

            NavigationHelper.CurrentNavigationController.PresentModalViewController(newNavigationController, true);

        }

        public void NavigateBack()
        {
            // Called while the add screen is shown, when the helper holds that screen's wrapper.
            NavigationHelper.CurrentNavigationController.DismissModalViewControllerAnimated(true);
        }
        #endregion
    }
}
