/*
 * Shows every stored entry as a row and opens the add screen from the plus button. The constructor
 * makes its MainViewModel, which also seeds the store. Each time the view appears it registers its
 * navigation controller with NavigationHelper and reloads the snapshot, so a saved entry shows up
 * after the form closes. The nested DataSource reads rows from that snapshot and pairs each table
 * cell with the TankVorgangCellController loaded from the cell nib.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using System.Collections.Generic;

namespace cybeRaiOS
{
	[Register("RootViewController")]
	public class RootViewController : UITableViewController
	{		
		MainViewModel viewModel;
		UITableView __mt_view;
		
		public RootViewController(IntPtr handle) : base(handle)
		{            
            viewModel = new MainViewModel();
		}
		
		#region View lifecycle

		public override void ViewDidLoad()
		{
			base.ViewDidLoad ();
			
			this.Title = "cybeRa";			

			// change navigation bar plus button
			UIBarButtonItem addButton = new UIBarButtonItem(UIBarButtonSystemItem.Add);
			this.NavigationItem.RightBarButtonItem = addButton;
			addButton.Clicked += AddButtonClicked;

			TableView.Source = new DataSource(this);
		}

		private void AddButtonClicked(object sender, EventArgs e)
		{
            //Add a new TankVorgang
            this.viewModel.AddNewTankVorgang(null);
		}

		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear (animated);
            // Must run before the plus button is used, since NavigateToAddNewTankVorgang presents
            // from this controller.
            NavigationHelper.CurrentNavigationController = this.NavigationController;
            viewModel.LoadDataAction(null);
            TableView.ReloadData();
		}

		public override void DidReceiveMemoryWarning ()
		{
			base.DidReceiveMemoryWarning ();
		}
		
		public override void ViewDidUnload ()
		{
			base.ViewDidUnload ();
		}
		
		#endregion


		[Connect("view")]
		private UITableView view
		{
			get
			{
				this.__mt_view = (UITableView) GetNativeField("view");
				return this.__mt_view;
			}
			set
			{
				this.__mt_view = value;
				SetNativeField("view", value);
			}
		}


		#region TableView data source
		class DataSource : UITableViewSource
		{
			RootViewController controller;
			/// <summary>
			/// Keyed by cell Tag; keeps the controller whose outlets belong to each created cell,
			/// so a reused cell can be refilled through it.
			/// </summary>
			Dictionary<int, TankVorgangCellController> controllers = null;

			public DataSource (RootViewController controller) : base ()
			{
				this.controller = controller;
				this.controllers = new Dictionary<int, TankVorgangCellController>();
			}
			
			public override int NumberOfSections (UITableView tableView)
			{
				return 1;
			}
			
			public override int RowsInSection (UITableView tableview, int section)
			{
                return this.controller.viewModel.DataSource.Count;
			}
			
			public override UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
			{
                // A cell comes back here only if the nib's cell carries this reuse identifier;
                // otherwise each call builds a new one.
                UITableViewCell cell = tableView.DequeueReusableCell("tankVorgangCell");
                TankVorgangCellController cellController = null;

                if (cell == null)
                {
                    // Create new cell based on TankVorgangCellController.xib
                    cellController = new TankVorgangCellController();

                    NSBundle.MainBundle.LoadNib("TankVorgangCellController", cellController, null);
                    cell = cellController.Cell;
                    //Hack: setting Tag with a unique value to use as key in dictionary for caching TankvorgangCellController's object
                    cell.Tag = this.controllers.Count + 1;
                    this.controllers.Add(cell.Tag, cellController);
                }
                else
                {
                    cellController = this.controllers[cell.Tag];
                }

                // The row index maps straight into the snapshot list, which has as many items as
                // RowsInSection reported.
                TankVorgang tankVorgang = this.controller.viewModel.DataSource[indexPath.Row];

                cellController.Datum = tankVorgang.Datum.ToShortDateString();	
                cellController.Info = tankVorgang.Info;					
				
				return cell;
			}			
			
			public override void RowSelected (UITableView tableView, NSIndexPath indexPath)
			{
			}
		}
		#endregion
	}
}
