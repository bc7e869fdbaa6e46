/*
 * Partial Windows Forms screen that builds several DataWindow grids, presets its year and month
 * pickers, and restores the last selected tab when it opens. The constructor first runs the
 * designer setup. It then points each DataWindowControl at the nordelor.pbl library in the startup
 * folder, names the DataWindow object each one shows, and copies the OLE DB connection string from
 * FormBase.dbCs. Next it raises ib_retreive and seeds the date combo boxes from the current date,
 * using a day-20 cutoff. It selects the tab stored in the static ii_lastMenu, then lowers the flag
 * before setting the status and sort combo boxes. Dispose releases the designer's component
 * container and then defers to the base form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Store;
using Sybase.DataWindow;
using nordelor.shell;
using ytgb;

namespace nordelor
{
    public partial class FormPersonInChargeMode : Form
    {
        private bool ib_selectAllBatch;

        /// <summary>
        /// The field initializer runs before the constructor body, so this holds the screen
        /// position of the mouse pointer at the moment the form object is created.
        /// </summary>
        private Point ip_nowMousePosition = Control.MousePosition;

        private Label labelClose;

        private DateTime idt_clickTime;

        private Point ipt_mousePoint;

        private bool noMove;

        private string is_userName = "";

        private string is_userID = "";

        private string is_partnerName = "";

        private int ii_extendMonthsNote = 12;

        private int ii_extendMonthsBank = 12;

        /// <summary>
        /// The constructor sets this to true around its programmatic combo box and tab selections
        /// and sets it back to false afterwards, so any code that reads it can tell those changes
        /// apart from ones made while the flag is down.
        /// </summary>
        private bool ib_retreive;

        private bool ib_ok;

        private bool ib_load;

        private int ii_x;

        private int ii_pay;

        private int ii_payVat;

        private int ii_bankPay;

        private int ii_receiptPay;

        private bool ib_isGroupID;

        private bool ib_belongToGroup;

        /// <summary>
        /// These three lists are created empty with the form, so code can add to them without a
        /// null check.
        /// </summary>
        private ArrayList ial_managerNicks = new ArrayList();

        private ArrayList ial_managerIDs = new ArrayList();

        private ArrayList ial_batchList = new ArrayList();

        private string is_batchType = "";

        private string gswinVersion = "";

        private float ii_remainedSec = 16f;

        private string is_nowStatus = "";

        private string is_partnerBankName = "";

        /// <summary>
        /// Each sort field starts as a plain string default, and only the report-account sort
        /// starts with a different value.
        /// </summary>
        private string is_sortUser = "username_a";

        private string is_sortBatch = "username_a";

        private string is_sortDetail = "username_a";

        private string is_sortPay = "username_a";

        private string is_sortBank = "username_a";

        private string is_sortLogin = "username_a";

        private string is_sortReportAccount = "lastreportaccountdate_d";

        private int ii_selectionIndent;

        private bool ib_showSaveGuide = true;

        private TabControl tabControl1;

        private TabPage tabPageReportAccount;

        private Label labelPayGuide;

        private SaveFileDialog saveFileDialog1;

        private Timer timer1;

        private TabPage tabPageEditDone;

        private IContainer components;

        private Panel panel6;

        private Button buttonReportAccountStart;

        private ComboBox comboBoxReportAccountStatus;

        private Label label9;

        private Button buttonReportAccountSearch;

        private TextBox textBoxReportAccountSearchData;

        private Button button9;

        private TextBox textBox5;

        private Label label10;

        private RadioButton radioButtonReportSSIS_detail;

        private RadioButton radioButtonReportSSIS_status;

        private Label label13;

        private DataWindowControl dw_reportSSIS;

        private DataWindowControl dw_editDone;

        private Panel panel7;

        private Button buttonEditDoneStart;

        private ComboBox comboBoxEditDoneStatus;

        private Button buttonEditDoneSearch;

        private TextBox textBoxEditDoneSearchData;

        private Button button7;

        private TextBox textBox4;

        private Label label15;

        private Label labelEditDoneGuide;

        private Label label14;

        private ComboBox comboBoxEditDoneSort;

        private ComboBox comboBoxEditDoneYear;

        private ComboBox comboBoxEditDoneMonth;

        private ComboBox comboBoxYearReport;

        private ComboBox comboBoxMonthReport;

        private Button buttonSaveEditDone;

        private TabPage tabPageLogin;

        private DataWindowControl dw_login;

        private Panel panel8;

        private Button button2;

        private TextBox textBox1;

        private Label label17;

        private Label label16;

        private CheckBox checkBoxDoNowShowDone;

        private Label label18;

        private Label label19;

        private TabPage tabPageUserPaid;

        private DataWindowControl dw_userPaid;

        private Panel panel9;

        private Button buttonSearchUserPaid;

        private TextBox textBoxSearchUserPaid;

        private Button buttonSaveUserPaid;

        private Button button11;

        private TextBox textBox8;

        private Label label20;

        private Label label22;

        private Label label21;

        private ComboBox comboBoxYearUserPaid;

        private Button buttonSaveUserPaidExcel;

        private Panel panel10;

        private TabPage tabPageList;

        private Panel panel11;

        private Button buttonShowChangeManager2;

        private Button buttonGuideToUserScreenTop2;

        private Button button10;

        private Button buttonSetZipCode2;

        private Label label30;

        private ComboBox comboBoxYear;

        private ComboBox comboBoxMonth;

        private Button buttonRefresh2;

        private Button buttonStart2;

        private ComboBox comboBoxNowStatus2;

        private Button buttonAddNew2;

        private Button buttonSearch2;

        private TextBox textBoxSearchData2;

        private Button buttonSaveDetail2;

        private Button button24;

        private TextBox textBox10;

        private Label label32;

        private Panel panelUserLeft;

        private Panel panelUserRight;

        private RichTextBox richTextBox1;

        private Panel panel13;

        private Button buttonAboutNotepad;

        private Label label33;

        private Label labelBold;

        private Label labelDelete;

        private Label labelAlignRight;

        private Label labelAlignCenter;

        private Label labelAlignLeft;

        private Label label34;

        private Label label35;

        private Label labelFontColor;

        private Label labelFont;

        private Label labelMiddleLine;

        private Label labelUnderline;

        private Panel panelUserRightTop;

        private DataWindowControl dw_list2;

        private Button buttonSave2;

        private Label label28;

        private Label label45;

        private Label label44;

        private Label label43;

        private Label label42;

        private Label label41;

        private Label label40;

        private Label label39;

        private Label label38;

        private Label label37;

        private Label label36;

        private Label label29;

        private TextBox textBox_d_address;

        private TextBox textBox_semuFee;

        private TextBox textBox_semuManager;

        private TextBox textBox_m_fax;

        private TextBox textBox_m_maxchild;

        private TextBox textBox_m_establishdate;

        private TextBox textBox_m_ownername;

        private TextBox textBox_d_zip;

        private TextBox textBox_semuTel;

        private TextBox textBox_m_email;

        private TextBox textBox_m_nowchild;

        private TextBox textBox_m_servicestartdate;

        private OleDbCommand oleDbCommand1;

        private OleDbConnection oleDbConnection1;

        private Panel panelChangeManager2;

        private Button buttonCancelChange2;

        private Button buttonStartChangeManager2;

        private Label label46;

        private Label label47;

        private TextBox textBoxToManagerID2;

        private Label label48;

        private Label label49;

        private ComboBox comboBoxManagerList2;

        private ColorDialog colorDialog1;

        private ColorDialog colorDialog2;

        private FontDialog fontDialog1;

        private ToolTip toolTip1;

        private Label label50;

        private ComboBox comboBoxPrintType;

        private Label label52;

        private Label label51;

        private TextBox textBoxBSN;

        private Label labelID;

        private Button buttonSaveExcelList2;

        private FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// Unlike the lists created above, these certificate-related lists have no initializer, so
        /// they stay null until something assigns them.
        /// </summary>
        private ArrayList ial_names;

        private ArrayList ial_certDirectory;

        private ArrayList ial_expDate;

        private ArrayList ial_regOrganization;

        private ArrayList ial_certFilePath;

        private ArrayList ial_certPivateKeyFilePath;

        private ArrayList ial_serialNo;

        private TextBox textBox_m_joindate;

        private Label label54;

        private ComboBox comboBoxContract;

        private TextBox textBox_rhp;

        private Label labelUserPaidReceiptTitle;

        private RadioButton radioButtonShowStartDate;

        private RadioButton radioButtonShowReceipt;

        private Button buttonJoinBankda;

        private TabPage tabPageBatch;

        private DataWindowControl dw_batch;

        private ArrayList ial_certName;

        private Panel panel1;

        private Button buttonCheckToExistCert;

        private Button buttonInstallCert;

        private Label label53;

        private ComboBox comboBoxYearBatch;

        private ComboBox comboBoxMonthBatch;

        private Button buttonRefreshBatch;

        private Button buttonSearchBatch;

        private TextBox textBoxSearchNameBatch;

        private Button button1;

        private TextBox textBox2;

        private Label label2;

        /// <summary>
        /// Because this is static, one value is shared by every instance of the form and persists
        /// after a form is closed, so a newly opened form can reopen on the same tab; its default
        /// of 0 selects the first tab.
        /// </summary>
        public static int ii_lastMenu;

        public FormPersonInChargeMode(string as_code, int ai_x)
        {
            InitializeComponent();
            // The icon is loaded only when App.ico exists in the startup folder; otherwise the
            // form keeps the icon set by the designer.
            if (File.Exists(Application.StartupPath + "\\App.ico"))
            {
                base.Icon = new Icon(Application.StartupPath + "\\App.ico");
            }
            string startupPath = Application.StartupPath;
            // For each grid the library path is assigned before DataWindowObject, because the
            // named object is looked up in the libraries on that list.
            dw_list2.LibraryList = startupPath + "\\nordelor.pbl";
            dw_userPaid.LibraryList = startupPath + "\\nordelor.pbl";
            dw_userPaid.DataWindowObject = "dw_personinchargemode_pay";
            // The connection string is copied from the shared static value at construction time,
            // so a later change to FormBase.dbCs does not reach this connection.
            oleDbConnection1.ConnectionString = FormBase.dbCs;
            
            // The flag is raised for a single selection only: the contract combo box is moved to
            // its second item and the flag is lowered again immediately.
            ib_retreive = true;
            comboBoxContract.SelectedIndex = 1;
            ib_retreive = false;
            dw_list2.DataWindowObject = "dw_personinchargemode_ipj2";
            // Redraw is switched on for every grid except dw_batch.
            dw_list2.SetRedrawOn();
            dw_reportSSIS.LibraryList = startupPath + "\\nordelor.pbl";
            dw_reportSSIS.DataWindowObject = "dw_personinchargemode5";
            dw_editDone.LibraryList = startupPath + "\\nordelor.pbl";
            dw_editDone.DataWindowObject = "dw_personinchargemode6";
            dw_login.LibraryList = startupPath + "\\nordelor.pbl";
            dw_login.DataWindowObject = "dw_personinchargemode_login";
            dw_batch.LibraryList = startupPath + "\\nordelor.pbl";
            dw_batch.DataWindowObject = "dw_personinchargemode_batch";
            dw_reportSSIS.SetRedrawOn();
            dw_editDone.SetRedrawOn();
            dw_login.SetRedrawOn();
            dw_userPaid.SetRedrawOn();
            
            
            ib_retreive = true;
            // Day-of-month cutoff: on days 1 to 20 the pickers show the previous month, and from
            // day 21 on they show the current month.
            int num = 20;
            if (DateTime.Now.Day <= num)
            {
                DateTime dateTime = DateTime.Now;
                // AddMonths crosses year boundaries, so on day 10 of January the result falls in
                // December of the previous year, and the year indexes below drop by one as well.
                dateTime = dateTime.AddMonths(-1);
                // A year's index is its offset from 2005, so index 0 must be 2005, and each year
                // list needs an entry for every year up to the current one; a larger index makes
                // SelectedIndex throw ArgumentOutOfRangeException.
                comboBoxYearReport.SelectedIndex = dateTime.Year - 2005;
                // The report month index is Month itself (1 to 12), not Month - 1 as for the other
                // month pickers, so this list has one extra entry ahead of January: for March the
                // report picker gets index 3 and the others get index 2.
                comboBoxMonthReport.SelectedIndex = dateTime.Month;
                comboBoxEditDoneYear.SelectedIndex = dateTime.Year - 2005;
                comboBoxEditDoneMonth.SelectedIndex = dateTime.Month - 1;
                comboBoxYear.SelectedIndex = dateTime.Year - 2005;
                comboBoxMonth.SelectedIndex = dateTime.Month - 1;

                comboBoxYear.SelectedIndex = dateTime.Year - 2005;
                comboBoxMonth.SelectedIndex = dateTime.Month - 1;
            }
            else
            {
                comboBoxYearReport.SelectedIndex = DateTime.Now.Year - 2005;
                comboBoxMonthReport.SelectedIndex = DateTime.Now.Month;
                comboBoxEditDoneYear.SelectedIndex = DateTime.Now.Year - 2005;
                comboBoxEditDoneMonth.SelectedIndex = DateTime.Now.Month - 1;

                comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;
                comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;

                comboBoxYear.SelectedIndex = DateTime.Now.Year - 2005;
                comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;
            }
            // The paid-year picker ignores the day-20 cutoff and always shows the current year,
            // even on days when the other pickers fall back to the previous month.
            comboBoxYearUserPaid.SelectedIndex = DateTime.Now.Year - 2005;
            // A stored value of -1 or lower skips the restore and leaves the designer's default
            // tab; any value from 0 up must be a valid tab index.
            if (FormPersonInChargeMode.ii_lastMenu > -1)
            {
                tabControl1.SelectedIndex = FormPersonInChargeMode.ii_lastMenu;
            }
            // The flag is lowered before the three selections below, so those changes happen while
            // it reads false, unlike the date and tab presets above.
            ib_retreive = false;
            comboBoxReportAccountStatus.SelectedIndex = 0;
            comboBoxEditDoneStatus.SelectedIndex = 0;
            comboBoxEditDoneSort.SelectedIndex = 1;
            
            // The ai_x argument is kept in ii_x for use after construction.
            ii_x = ai_x;
            // The form opens maximized, whatever size the designer set.
            WindowState = FormWindowState.Maximized;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-managed components are disposed only on an explicit Dispose call, not
            // during finalization, and only when the container was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base Form disposal still runs in both cases so the window handle and child
            // controls are released.
            base.Dispose(disposing);
        }
    }
}
