/*
 * Contracts that ViewModelBase.GetService resolves: one opens and closes the add screen, the other
 * reads and appends TankVorgang entries.
 */
using System.Collections.Generic;

namespace cybeRaiOS
{
    interface INavigationService
    {
        void NavigateToAddNewTankVorgang();
        void NavigateBack();
    }

    interface ITankvorgangModelService
    {
        IEnumerable<TankVorgang> GetTankVorgangList();
        void AddNewTankVorgang(TankVorgang newTankVorgang);
    } 
}
