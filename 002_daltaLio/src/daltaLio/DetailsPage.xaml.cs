using System;
using System.Windows;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;
using System.Data.Linq;

namespace daltaLio
{
    public partial class DetailsPage : PhoneApplicationPage
    {
        Tankvorgang _Tankvorgang;
        public DetailsPage()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // MainPage passes the index of a selected entry, which is then shown and edited.
            string selectedItem;
            if (NavigationContext.QueryString.TryGetValue("selectedItem", out selectedItem))
            {
                _Tankvorgang = App.TankVorgangListe[int.Parse(selectedItem)];
            }
            else
            {
                // Otherwise a new entry is created. Payer and vehicle default to Id 1; setting
                // the raw keys works only because no reference is assigned yet.
                _Tankvorgang = new Tankvorgang();
                _Tankvorgang.Datum = DateTime.Now;
                _Tankvorgang.Bezahler = 1;
                _Tankvorgang.Fahrzeug = 1;
            }
            DataContext = _Tankvorgang;
        }

        private void ApplicationBarIconOkButton_Click(object sender, EventArgs e)
        {
            // A new entry is added to the bound list before saving so MainPage shows it on return.
            // Its Id is filled in by SubmitChanges. A selected entry is tracked and only updated.
            if (!App.TankVorgangListe.Contains(_Tankvorgang))
            {
                App.TankVorgangListe.Add(_Tankvorgang);
                App.myDataContext.Tankvorgang.InsertOnSubmit(_Tankvorgang);
            }
            App.myDataContext.SubmitChanges();
            _Tankvorgang = null;
            NavigationService.GoBack();
        }

        private void ApplicationBarIconCancleButton_Click(object sender, EventArgs e)
        {
            // The bindings have already written any edits into a selected entry; they are undone
            // from the database, so a later save doesn't store them.
            if (App.TankVorgangListe.Contains(_Tankvorgang))
            {
                App.myDataContext.Refresh(RefreshMode.OverwriteCurrentValues, _Tankvorgang);
            }
            _Tankvorgang = null;
            NavigationService.GoBack();
        }
    }
}
