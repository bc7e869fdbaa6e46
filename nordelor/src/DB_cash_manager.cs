/*
 * Holds one cash-book row as settable properties. Only IsChecked raises PropertyChanged, so a
 * bound view is told when the check flag changes but not when any other property changes. The
 * constructor fills every field except isChecked and row_status, which keep their initial values.
 */
using System;
using System.ComponentModel;

namespace nordelor
{
    class DB_cash_manager : INotifyPropertyChanged
    {
		private bool isChecked = false;
		private int db_no;
		private String date;
		private String memo;
		private String acc_io;
		private String dcode;
		private String dcodetext;
		private String oppo_acc_io;
		private String oppo_dcode;
		private String oppo_dcodetext;
		private int i_money;
		private int o_money;
		/// <summary>
		/// The constructor always overwrites this empty default with its client argument.
		/// </summary>
		private String client = "";
		/// <summary>
		/// Every new instance starts with "N" because the constructor never sets this field; it
		/// changes only through Row_status.
		/// </summary>
		private String row_status = "N";

		public int Db_no { get => db_no; set => db_no = value; }
		public bool IsChecked
		{
			get => isChecked;
			set
			{
				isChecked = value;
				// The event is raised after the field is stored, so handlers read the new value;
				// there is no equality check, so it fires even when the value is unchanged.
				this.OnPropertyChanged("IsChecked");
			}
		}
		public string Date { get => date; set => date = value; }
		public string Memo { get => memo; set => memo = value; }
		public string Client { get => client; set => client = value; }
		public string Acc_io { get => acc_io; set => acc_io = value; }
		public string Dcode { get => dcode; set => dcode = value; }
		public string Dcodetext { get => dcodetext; set => dcodetext = value; }
		public string Oppo_acc_io { get => oppo_acc_io; set => oppo_acc_io = value; }
		public string Oppo_dcode { get => oppo_dcode; set => oppo_dcode = value; }
		public string Oppo_dcodetext { get => oppo_dcodetext; set => oppo_dcodetext = value; }
		public int I_money { get => i_money; set => i_money = value; }
		public int O_money { get => o_money; set => o_money = value; }
		public string Row_status { get => row_status; set => row_status = value; }

		public DB_cash_manager(int db_no, string date, string memo, string acc_io, string dcode, string dcodetext, string oppo_acc_io, string oppo_dcode, string oppo_dcodetext, int i_money, int o_money, String client)
        {
			this.db_no = db_no;
			this.date = date;
			this.memo = memo;
			this.acc_io = acc_io;
			this.dcode = dcode;
			this.dcodetext = dcodetext;
			this.oppo_acc_io = oppo_acc_io;
			this.oppo_dcode = oppo_dcode;
			this.oppo_dcodetext = oppo_dcodetext;
			this.i_money = i_money;
			this.o_money = o_money;
			this.client = client;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public void OnPropertyChanged(String PropertyName)
		{
			// PropertyChanged is null while nothing is subscribed, and in that case no event is
			// raised.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
		}
	}
}
