/*
 * Acts as the owner of the TankVorgangCellController nib so that its cell and two labels can be
 * reached from code. RootViewController's DataSource loads the nib with an instance as owner,
 * takes the cell through Cell, and writes each row's date and info text through Datum and Info.
 * The outlet getters read the native fields on every access.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.UIKit;


namespace cybeRaiOS
{
    [Register("TankVorgangCellController")]
    public class TankVorgangCellController : UIViewController
    {
        UITableViewCell __mt_cell;
        UILabel __mt_dateLabel;
        UILabel __mt_infoLabel;

        #region Constructors

        // The IntPtr and initWithCoder constructors are required for items that need
        // to be able to be created from a xib rather than from managed code

        public TankVorgangCellController(IntPtr handle)
            : base(handle)
        {
            Initialize();
        }

        [Export("initWithCoder:")]
        public TankVorgangCellController(NSCoder coder)
            : base(coder)
        {
            Initialize();
        }

        /// <summary>
        /// Names the same nib, but the table source still loads it explicitly with LoadNib before
        /// using Cell.
        /// </summary>
        public TankVorgangCellController()
            : base("TankVorgangCellController", null)
        {
            Initialize();
        }

        #endregion

        void Initialize()
        {
        }

        #region Properties
        /// <summary>
        /// Usable only after the nib has been loaded with this object as owner, since the labels
        /// come from it.
        /// </summary>
        public string Datum
        {
            get { return dateLabel.Text; }
            set { dateLabel.Text = value; }
        }

        public string Info
        {
            get { return infoLabel.Text; }
            set { infoLabel.Text = value; }
        }

        /// <summary>
        /// The UITableViewCell from the nib; this controller stays paired with it for as long as
        /// the table reuses it.
        /// </summary>
        public UITableViewCell Cell
        {
            get { return this.cell; }
        }
				
        #endregion

        #region Outlets
        [Connect("cell")]
        private UITableViewCell cell
        {
            get
            {
                this.__mt_cell = (UITableViewCell) GetNativeField("cell");
                return this.__mt_cell;
            }
            set
            {
                this.__mt_cell = value;
                SetNativeField("cell", value);
            }
        }

        [Connect("dateLabel")]
        private UILabel dateLabel
        {
            get
            {
                this.__mt_dateLabel = (UILabel) GetNativeField("dateLabel");
                return this.__mt_dateLabel;
            }
            set
            {
                this.__mt_dateLabel = value;
                SetNativeField("dateLabel", value);
            }
        }

        [Connect("infoLabel")]
        private UILabel infoLabel
        {
            get
            {
                this.__mt_infoLabel = (UILabel) GetNativeField("infoLabel");
                return this.__mt_infoLabel;
            }
            set
            {
                this.__mt_infoLabel = value;
                SetNativeField("infoLabel", value);
            }
        }
        #endregion

    }
}
