/*
 * Edits one new TankVorgang in a modal form, then hands it to AddNewViewModel on Save or drops it
 * on Cancel. Each constructor creates the view model. ViewDidLoad copies the view model's defaults
 * into the text fields, and Save copies the field texts back before committing. Both commit and
 * rollback end in a dismissal through NavigationHelper.CurrentNavigationController, which
 * ViewWillAppear points at this screen's own navigation controller.
 */
using System;
using MonoTouch.CoreAnimation;
using MonoTouch.Foundation;
using MonoTouch.UIKit;


namespace cybeRaiOS
{
    [Register("AddNewTankViewController")]
    public class AddNewTankViewController : UIViewController
    {
        /// <summary>
        /// Backing fields for the outlets below; each getter reads the native field again, so these
        /// hold only the last value read or set.
        /// </summary>
        UIView __mt_view;
        UITextField __mt_textDatum;
        UITextField __mt_textAnmerkung;
        UITextField __mt_textBetrag;
        UITextField __mt_textKilometer;
        UITextField __mt_textMenge;

        /// <summary>
        /// Created by Initialize, so every construction path, nib or code, has one; it owns the
        /// TankVorgang being edited until commit hands it to the store.
        /// </summary>
        AddNewViewModel viewModel;
		
		#region Constructors

        // The IntPtr and initWithCoder constructors are required for items that need 
        // to be able to be created from a xib rather than from managed code

        public AddNewTankViewController(IntPtr handle) : base(handle)
        {
		Initialize ();
        }

		[Export("initWithCoder:")]
		public AddNewTankViewController(NSCoder coder) : base(coder)
		{
		Initialize ();
		}

		/// <summary>
		/// Used by cybeRaNavigationService; it names the AddNewTankViewController nib, which
		/// supplies the outlets below.
		/// </summary>
		public AddNewTankViewController() : base("AddNewTankViewController", null)
        {
		Initialize ();
	    }
        #endregion

        #region Outlets
        [Connect("view")]
        private UIView view
        {
            get
            {
                this.__mt_view = (UIView) GetNativeField("view");
                return this.__mt_view;
            }
            set
            {
                this.__mt_view = value;
                SetNativeField("view", value);
            }
        }

        [Connect("textDatum")]
        private UITextField textDatum
        {
            get
            {
                this.__mt_textDatum = (UITextField) GetNativeField("textDatum");
                return this.__mt_textDatum;
            }
            set
            {
                this.__mt_textDatum = value;
                SetNativeField("textDatum", value);
            }
        }

        [Connect("textAnmerkung")]
        private UITextField textAnmerkung
        {
            get
            {
                this.__mt_textAnmerkung = (UITextField) GetNativeField("textAnmerkung");
                return this.__mt_textAnmerkung;
            }
            set
            {
                this.__mt_textAnmerkung = value;
                SetNativeField("textAnmerkung", value);
            }
        }

        [Connect("textBetrag")]
        private UITextField textBetrag
        {
            get
            {
                this.__mt_textBetrag = (UITextField) GetNativeField("textBetrag");
                return this.__mt_textBetrag;
            }
            set
            {
                this.__mt_textBetrag = value;
                SetNativeField("textBetrag", value);
            }
        }

        [Connect("textKilometer")]
        private UITextField textKilometer
        {
            get
            {
                this.__mt_textKilometer = (UITextField) GetNativeField("textKilometer");
                return this.__mt_textKilometer;
            }
            set
            {
                this.__mt_textKilometer = value;
                SetNativeField("textKilometer", value);
            }
        }

        [Connect("textMenge")]
        private UITextField textMenge
        {
            get
            {
                this.__mt_textMenge = (UITextField) GetNativeField("textMenge");
                return this.__mt_textMenge;
            }
            set
            {
                this.__mt_textMenge = value;
                SetNativeField("textMenge", value);
            }
        }
        #endregion

        void Initialize()
        {
            this.viewModel = new AddNewViewModel();
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            this.NavigationItem.Title = "Neu";

            // change navigation bar cancel button
            UIBarButtonItem cancelButton = new UIBarButtonItem(UIBarButtonSystemItem.Cancel);
            cancelButton.Clicked += CancelButtonItemClicked;
            this.NavigationItem.LeftBarButtonItem = cancelButton;

            // change navigation bar save button
            UIBarButtonItem saveButton = new UIBarButtonItem(UIBarButtonSystemItem.Save);
            saveButton.Clicked += SaveButtonItemClicked;
            this.NavigationItem.RightBarButtonItem = saveButton;

            // Runs after the outlets exist, so a fresh entry fills the form with today's date and
            // zeros.
            this.GetDataFromViewModel();
        }

        private void SaveButtonItemClicked(object sender, EventArgs e)
        {
            // The view values are copied into the view model before committing. Otherwise the
            // stored entry would hold only the defaults. Text that doesn't parse saves nothing and
            // leaves the form open.
            try
            {
                this.GetDataFromView();
            }
            catch (FormatException)
            {
                return;
            }
            // The argument is ignored; commit stores the entry and then dismisses the form.
            viewModel.CommitDataAction(null);
        }

        private void CancelButtonItemClicked(object sender, EventArgs e)
        {
            // Field texts are not copied back and nothing reaches the store; the view model only
            // dismisses the form.
            viewModel.RollbackDataAction(null);
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            // This screen is presented inside its own navigation controller, so this makes
            // NavigateBack dismiss from that controller; the root view sets the helper back when
            // it appears.
            NavigationHelper.CurrentNavigationController = this.NavigationController;
        }

        #region Private Methods
        private void GetDataFromViewModel()
        {
            // This formatting and the parsing in GetDataFromView both use the current culture, so
            // a value round-trips: with German settings 48.5 is shown as 48,5 and reads back as
            // 48.5.
            textDatum.Text = viewModel.Datum.ToShortDateString();
            textKilometer.Text = viewModel.Kilometerstand.ToString();
            textMenge.Text = viewModel.Menge.ToString();
            textBetrag.Text = viewModel.Betrag.ToString();
            // A new entry has no Anmerkung, so this field starts empty.
            textAnmerkung.Text = viewModel.Anmerkung;
        }

        private void GetDataFromView()
        {
            // Fields are written one by one, so a FormatException on a later field, for example an
            // empty Menge, leaves the earlier values already stored in the view model.
            this.viewModel.Datum = Convert.ToDateTime(textDatum.Text);
            this.viewModel.Kilometerstand = Convert.ToDouble(textKilometer.Text);
            this.viewModel.Menge = Convert.ToDouble(textMenge.Text);
            this.viewModel.Betrag = Convert.ToDouble(textBetrag.Text);
            this.viewModel.Anmerkung = textAnmerkung.Text;
        }
        #endregion
    }
}
