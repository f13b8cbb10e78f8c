using System;
using System.Windows;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;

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
            // A new entry is created on every arrival. Payer and vehicle default to Id 1; setting
            // the raw keys works only because no reference is assigned yet.
            _Tankvorgang = new Tankvorgang();
            _Tankvorgang.Datum = DateTime.Now;
            _Tankvorgang.Bezahler = 1;
            _Tankvorgang.Fahrzeug = 1;
            DataContext = _Tankvorgang;
        }

        private void ApplicationBarIconOkButton_Click(object sender, EventArgs e)
        {
            // Added to the bound list before saving so MainPage shows it on return. Its Id is
            // filled in by SubmitChanges.
            App.TankVorgangListe.Add(_Tankvorgang);
            App.myDataContext.Tankvorgang.InsertOnSubmit(_Tankvorgang);
            App.myDataContext.SubmitChanges();
            _Tankvorgang = null;
            NavigationService.GoBack();
        }

        private void ApplicationBarIconCancleButton_Click(object sender, EventArgs e)
        {
            _Tankvorgang = null;
            NavigationService.GoBack();
        }
    }
}
