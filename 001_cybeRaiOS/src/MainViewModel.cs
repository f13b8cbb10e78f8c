/*
 * Loads a snapshot of all stored entries for the table and opens the add screen on request.
 */
using System.Collections.Generic;

namespace cybeRaiOS
{
    public class MainViewModel : ViewModelBase
    {
        #region Ctor

        public List<TankVorgang> DataSource = null;

        public MainViewModel()
        {
            this.LoadDataAction(null);
        }

        #endregion

        #region ViewModelBase Member
        /// <summary>
        /// The base method isn't virtual, so this hides ViewModelBase.Initialize; a call through a
        /// base reference runs the empty base method.
        /// </summary>
        public void Initialize()
        {
            this.LoadDataAction(null);
        }
        #endregion


        #region Public Methods
        public void LoadDataAction(object p)
        {
            ITankvorgangModelService service = this.GetService<ITankvorgangModelService>();

            IEnumerable<TankVorgang> tanklist = service.GetTankVorgangList();

            // A copy, so entries added later appear only after the next load.
            this.DataSource = new List<TankVorgang>(tanklist);
        }

        public void AddNewTankVorgang(object p)
        {
            INavigationService navigService = this.GetService<INavigationService>();

            navigService.NavigateToAddNewTankVorgang();
        }
        #endregion
       
    }
}
