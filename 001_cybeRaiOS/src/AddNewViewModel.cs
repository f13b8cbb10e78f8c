/*
 * Holds one TankVorgang under edit and exposes its fields as properties for the form. Commit
 * resolves the model service, adds the entry and then asks the navigation service to go back;
 * Rollback only goes back. If a service can't be resolved the method returns early, and for Commit
 * that also means the form stays open.
 */
using System;

namespace cybeRaiOS
{
    public class AddNewViewModel : ViewModelBase
    {
        /// <summary>
        /// The constructor sets this to a fresh entry dated today; on commit the store receives
        /// this same object.
        /// </summary>
        TankVorgang _newTankVorgang = null;

        public AddNewViewModel()
        {
            this.NewTankVorgang = new TankVorgang();
        }

        #region Public Methods
        public void CommitDataAction(object p)
        {
            ITankvorgangModelService service = this.GetService<ITankvorgangModelService>();

            // GetService returns null only for types it doesn't map, so neither this guard nor the
            // one below fires for the two interfaces used here.
            if (service == null)
            {
                return;
            }

            // A new InMemoryTankVorgangModelService is created on each call, but its list is
            // static, so the entry lands in the list the main screen reads.
            service.AddNewTankVorgang(this.NewTankVorgang);

            INavigationService navigService = this.GetService<INavigationService>();
            if (navigService == null)
            {
                return;
            }

            navigService.NavigateBack();

        }

        public void RollbackDataAction(object p)
        {
            INavigationService navigService = this.GetService<INavigationService>();
            if(navigService == null)
            {
                return;
            }

            navigService.NavigateBack();
        }
        #endregion
        #region Properties
        public DateTime Datum
        {
            get
            {
                return this.NewTankVorgang.Datum;
            }

            set
            {
                // Each setter writes through only on a change and does nothing else, so the checks
                // just skip redundant writes.
                if (this.NewTankVorgang.Datum != value)
                {
                    this.NewTankVorgang.Datum = value;
                }
            }
        }

        public double Kilometerstand
        {
            get
            {
                return this.NewTankVorgang.Kilometerstand;
            }

            set
            {
                if (this.NewTankVorgang.Kilometerstand != value)
                {
                    this.NewTankVorgang.Kilometerstand = value;
                }
            }
        }

        public double Menge
        {
            get
            {
                return this.NewTankVorgang.Menge;
            }

            set
            {
                if (this.NewTankVorgang.Menge != value)
                {
                    this.NewTankVorgang.Menge = value;
                }
            }
        }

        public double Betrag
        {
            get
            {
                return this.NewTankVorgang.Betrag;
            }

            set
            {
                if (this.NewTankVorgang.Betrag != value)
                {
                    this.NewTankVorgang.Betrag = value;
                }
            }
        }

        public string Anmerkung
        {
            get
            {
                return this.NewTankVorgang.Anmerkung;
            }

            set
            {
                if (this.NewTankVorgang.Anmerkung != value)
                {
                    this.NewTankVorgang.Anmerkung = value;
                }
            }
        }

        public TankVorgang NewTankVorgang
        {
            get
            {
                return _newTankVorgang;
            }
            set
            {
                if (_newTankVorgang != value)
                {
                    _newTankVorgang = value;

                    this.NewTankVorgang.Datum = value.Datum;
                }
            }
        }
        #endregion



    }
}
