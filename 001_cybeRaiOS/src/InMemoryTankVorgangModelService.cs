/*
 * Keeps TankVorgang entries in a static list shared by every instance, and seeds it with two
 * sample entries on the first read.
 */
using System;
using System.Collections.Generic;

namespace cybeRaiOS
{
    public class InMemoryTankVorgangModelService :  ITankvorgangModelService
    {
        #region Member
        private static List<TankVorgang> TankVorgangList = null;
        #endregion

        #region ITankvorgangModelService Member
        public IEnumerable<TankVorgang> GetTankVorgangList()
        {
            if (TankVorgangList == null)
            {
                List<TankVorgang> data = new List<TankVorgang>();

                data.Add(new TankVorgang { Kilometerstand = 48230, Datum=new DateTime(2010, 3, 10), Betrag = 48.50, Menge = 39.5, Anmerkung = "Testtanke" });
                data.Add(new TankVorgang { Kilometerstand = 48980, Datum=new DateTime(2010, 4, 2), Betrag = 52.80, Menge = 35.60, Anmerkung = "Diesltank" });

                TankVorgangList = data;
            }

            // Returns the live list, not a copy; MainViewModel copies it.
            return TankVorgangList;
        }

        public void AddNewTankVorgang(TankVorgang newTankVorgang)
        {
            // Adds are dropped until GetTankVorgangList has run once; the main view model's
            // constructor makes that first read.
            if (TankVorgangList != null)
            {
                TankVorgangList.Add(newTankVorgang);
            }
        }
        #endregion
    }
}
