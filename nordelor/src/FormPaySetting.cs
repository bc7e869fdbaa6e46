/*
 * Lets the user edit, for each year, the titles of up to eight payroll payment columns, kept as
 * one row per year in a per-user PaySettingTable. On load the count combo gets 1–8 and the year
 * combo gets 2020–2100, and the current year is selected. That selection raises the year event,
 * which runs GetDatasFromDB to fill the text boxes, and AdjustForm then shows only as many boxes
 * as the chosen count. Saving checks the visible boxes and then updates or inserts the row for the
 * year. CopyFromPrev fills the boxes from the previous year's row without saving it. Every year is
 * derived as combo index + 2020.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace nordelor {
    public partial class FormPaySetting : Form {
        /// <summary>
        /// Starts false and is set true only on the save path. IsSaved exposes it.
        /// </summary>
        bool isSaved = false;
        public FormPaySetting() {
            InitializeComponent();

            // The icon is loaded only when App.ico sits in the startup folder. Otherwise the form
            // keeps its default icon.
            if( File.Exists( Application.StartupPath + @"\App.ico" ) ) {
                this.Icon = new Icon( Application.StartupPath + @"\App.ico" );
            }
        }

        /// <summary>
        /// The count combo must be filled and selected before the year combo. Selecting a year
        /// raises SelectedIndexChanged, which runs GetDatasFromDB, and that sets
        /// comboBoxPayCount.SelectedIndex = 0. On an empty combo that assignment would throw.
        /// </summary>
        private void FormPaySetting_Load( object sender, EventArgs e ) {
            for( int i=1; i <= 8; i++ ) {
                comboBoxPayCount.Items.Add( i.ToString() + " 개" );
            }
            comboBoxPayCount.SelectedIndex = 0;

            for( int year=2020; year <= 2100; year++ ) {
                comboBoxYear.Items.Add( year.ToString() + " 년" );
            }
            // The index is the year minus 2020, so 2025 maps to index 5. This assumes the clock
            // year lies within the 2020–2100 list.
            comboBoxYear.SelectedIndex = DateTime.Now.Year - 2020;
        }

        /// <summary>
        /// The count is reset to 1 and all eight boxes are cleared before querying. A year with no
        /// row therefore shows one empty box instead of the previous year's values.
        /// </summary>
        private void GetDatasFromDB() {
            int year = comboBoxYear.SelectedIndex + 2020;			

            comboBoxPayCount.SelectedIndex = 0;
            textBoxPay1.Text = "";
            textBoxPay2.Text = "";
            textBoxPay3.Text = "";
            textBoxPay4.Text = "";
            textBoxPay5.Text = "";
            textBoxPay6.Text = "";
            textBoxPay7.Text = "";
            textBoxPay8.Text = "";

            OleDbConnection con = new OleDbConnection( FormBase.dbCs );
            con.Open();

            OleDbCommand cmd = new OleDbCommand(
                    @""
                  + @" select "
                  + @"      pay1, pay2, pay3, pay4, pay5, pay6, pay7, pay8, "
                  + @"      pay_count "
                  + @" from "
                  + @"      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PaySettingTable] "
                  + @" where year = " + year, con );

            OleDbDataReader rdr = cmd.ExecuteReader();
            try {
                while( rdr.Read() ) {
                    // The columns are read by ordinal: pay1–pay8 are 0–7 and pay_count is 8. A
                    // stored count of 3 becomes index 2, and that change raises the count event,
                    // which calls AdjustForm. If several rows match, the last one read wins.
                    comboBoxPayCount.SelectedIndex = rdr.GetInt32( 8 ) - 1;
                    textBoxPay1.Text = rdr.GetString( 0 );
                    textBoxPay2.Text = rdr.GetString( 1 );
                    textBoxPay3.Text = rdr.GetString( 2 );
                    textBoxPay4.Text = rdr.GetString( 3 );
                    textBoxPay5.Text = rdr.GetString( 4 );
                    textBoxPay6.Text = rdr.GetString( 5 );
                    textBoxPay7.Text = rdr.GetString( 6 );
                    textBoxPay8.Text = rdr.GetString( 7 );
                }
            }
            catch( Exception ex ) {
                // The exception is caught here, so a read failure ends the loop. Boxes filled
                // before the failure keep their text, and the method still closes and re-lays out.
                string expMsg = ex.Message;
            }
            rdr.Close();
            con.Close();

            // The explicit call is needed because assigning the same SelectedIndex again raises no
            // event. For example, a stored count of 1 after the reset to 0 would otherwise skip
            // the layout.
            AdjustForm();
        }

        public bool IsSaved() {
            return isSaved;
        }

        /// <summary>
        /// The method first shows box 1 and hides boxes 2–8. It then reveals each box whose
        /// position is at or below payCount, so exactly the first payCount boxes stay visible.
        /// </summary>
        private void AdjustForm() {
            int payCount = comboBoxPayCount.SelectedIndex + 1;

            // pay1
            textBoxPay1.Visible = true;

            // pay2
            textBoxPay2.Visible = false;

            // pay3
            textBoxPay3.Visible = false;

            // pay4
            textBoxPay4.Visible = false;

            // pay5
            textBoxPay5.Visible = false;

            // pay6
            textBoxPay6.Visible = false;

            // pay7
            textBoxPay7.Visible = false;

            // pay8
            textBoxPay8.Visible = false;

            if( payCount == 8 ) textBoxPay8.Visible = true;

            if( payCount >= 7 ) textBoxPay7.Visible = true;
            if( payCount >= 6 ) textBoxPay6.Visible = true;
            if( payCount >= 5 ) textBoxPay5.Visible = true;
            if( payCount >= 4 ) textBoxPay4.Visible = true;
            if( payCount >= 3 ) textBoxPay3.Visible = true;
            if( payCount >= 2 ) textBoxPay2.Visible = true;

            int groutBoxInputHeight = ( 102 );
            // The 23 matches the vertical step between the boxes (y = 63, 86, 109, ...). A count
            // of 4 gives 102 + 3·23 = 171, and the Designer height of 271 is replaced every time.
            groutBoxInputHeight = 102 + ( ( payCount - 1 ) * 23 );

            groupBoxInput.Size = new Size(
                      335
                    , groutBoxInputHeight
                    );
        }

        private void comboBoxYear_SelectedIndexChanged( object sender, EventArgs e ) {
            GetDatasFromDB();
        }

        private void buttonSave_Click(object sender, EventArgs e) {
            SaveDatasInDB();
        }

        /// <summary>
        /// Box 1 is always required. Boxes 2–8 are required only while visible, so titles hidden by
        /// a lower count may stay empty. Checking stops at the first empty box, and nothing is
        /// written in that case.
        /// </summary>
        private void SaveDatasInDB() {
            int year = comboBoxYear.SelectedIndex + 2020;

            //
            // Check Empty
            //
            if( textBoxPay1.Text.Trim() == "" ) {
                MessageBox.Show( "1번째 지급란의 제목을 입력해주십시오." , FormBase.brandTitle );
                return; 
            }

            if( textBoxPay2.Text.Trim() == "" && textBoxPay2.Visible == true) {
                MessageBox.Show( "2번째 지급란의 제목을 입력해주십시오." , FormBase.brandTitle );
                return; 
            }

            if( textBoxPay3.Text.Trim() == "" && textBoxPay3.Visible == true) {
                MessageBox.Show( "3번째 지급란의 제목을 입력해주십시오." , FormBase.brandTitle );
                return; 
            }

            if( textBoxPay4.Text.Trim() == "" && textBoxPay4.Visible == true) {
                MessageBox.Show( "4번째 지급란의 제목을 입력해주십시오." , FormBase.brandTitle );
                return; 
            }

            if( textBoxPay5.Text.Trim() == "" && textBoxPay5.Visible == true) {
                MessageBox.Show( "5번째 지급란의 제목을 입력해주십시오." , FormBase.brandTitle );
                return; 
            }

            if( textBoxPay6.Text.Trim() == "" && textBoxPay6.Visible == true) {
                MessageBox.Show( "6번째 지급란의 제목을 입력해주십시오." , FormBase.brandTitle );
                return; 
            }

            if( textBoxPay7.Text.Trim() == "" && textBoxPay7.Visible == true) {
                MessageBox.Show( "두7번째 지급란의 제목을 입력해주십시오." , FormBase.brandTitle );
                return; 
            }

            if( textBoxPay8.Text.Trim() == "" && textBoxPay8.Visible == true) {
                MessageBox.Show( "8번째 지급란의 제목을 입력해주십시오." , FormBase.brandTitle );
                return; 
            }

            OleDbConnection con = new OleDbConnection( FormBase.dbCs );
            con.Open();
			
            OleDbCommand cmd;

            int payCount = comboBoxPayCount.SelectedIndex + 1;

            string sql = "";

            // Check if the record is ready exists
            int cnt = 0;
			
            // The number of rows for the year decides whether the code runs an UPDATE or an
            // INSERT.
            cmd = new OleDbCommand(
                    sql
                  + @" select "
                  + @"      count(*) "
                  + @" from "
                  + @"      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PaySettingTable] "
                  + @" where "
                  + @"      year = " + year
                  , con );
            OleDbDataReader rdr = cmd.ExecuteReader();
            while( rdr.Read() ) {
                // A NULL count leaves cnt at 0, which leads to the insert branch.
                if( rdr.IsDBNull( 0 ) == false ) cnt = rdr.GetInt32( 0 );
            }
            rdr.Close();
            cmd.Dispose();

            // All eight titles are written, including any hidden ones. Text left in a hidden box
            // is stored alongside pay_count. The deduction columns are always overwritten with
            // fixed labels: six employee and five company entries, with minus_count 6 and
            // c_minus_count 5 to match.
            if( cnt > 0 ) {
                isSaved = true;
                cmd = new OleDbCommand( 
                      "" 
                    + " update "
                    + "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PaySettingTable] "
                    + " set "
                    + "      pay1 = ?, pay2 = ?, pay3 = ?, pay4 = ?, pay5 = ?, pay6 = ?, pay7 = ?, pay8 = ?, "
                    + "      minus1 = '국민연금\n(본인부담)', minus2 = '건강보험\n(본인부담)', minus3 = '고용보험\n(본인부담)', minus4 = '장기요양\n(본인부담)', minus5 = '소득세', minus6 =  '주민세', minus7 = '', minus8 = '',  "
                    + "      c_minus1 =  '국민연금\n(회사분)', c_minus2 = '건강보험\n(회사분)', c_minus3 = '고용보험\n(회사분)', c_minus4 = '산재보험\n(회사분)', c_minus5 = '장기요양\n(회사분)', c_minus6 = '', c_minus7 = '', c_minus8 = '',  "
                    + "      pay_count = ?, minus_count = 6, c_minus_count = 5 "
                    + " where "
                    + "      year = " + year
                    , con );
                   
                // OleDb binds "?" placeholders by position, not by name. These values must be
                // added in the same order the placeholders appear: pay1–pay8, then pay_count.
                cmd.Parameters.AddWithValue( "pay1", textBoxPay1.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay2", textBoxPay2.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay3", textBoxPay3.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay4", textBoxPay4.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay5", textBoxPay5.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay6", textBoxPay6.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay7", textBoxPay7.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay8", textBoxPay8.Text.Trim() );

                // This is the ninth placeholder. The year in the WHERE clause is concatenated into
                // the text, not bound.
                cmd.Parameters.AddWithValue( "pay_count", payCount );

                cmd.ExecuteNonQuery();

                cmd.Dispose();
            }
            else {
                isSaved = true;
                // The insert writes the same fixed deduction labels and counts as the update, but
                // this time the year is a bound value.
                cmd = new OleDbCommand( 
                      "" 
                    + " insert into "
                    + "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PaySettingTable] "
                    + "      (pay1, pay2, pay3, pay4, pay5, pay6, pay7, pay8, "
                    + "      minus1, minus2, minus3, minus4, minus5, minus6, minus7, minus8,  "
                    + "      c_minus1, c_minus2, c_minus3, c_minus4, c_minus5, c_minus6, c_minus7, c_minus8,  "
                    + "      pay_count, minus_count, c_minus_count, year)  "
                    + " values "
                    + "      (?, ?, ?, ?, ?, ?, ?, ?, "
                    + "      '국민연금\n(본인부담)', '건강보험\n(본인부담)', '고용보험\n(본인부담)', '장기요양\n(본인부담)', '소득세', '주민세', '', '',  "
                    + "      '국민연금\n(회사분)', '건강보험\n(회사분)', '고용보험\n(회사분)', '산재보험\n(회사분)', '장기요양\n(회사분)', '', '', '',  "
                    + "      ?, 6, 5, ?)  "
                    , con );

                cmd.Parameters.AddWithValue( "pay1", textBoxPay1.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay2", textBoxPay2.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay3", textBoxPay3.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay4", textBoxPay4.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay5", textBoxPay5.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay6", textBoxPay6.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay7", textBoxPay7.Text.Trim() );
                cmd.Parameters.AddWithValue( "pay8", textBoxPay8.Text.Trim() );

                cmd.Parameters.AddWithValue( "pay_count", payCount );

                // Year is the last placeholder in VALUES, so it must be added after pay_count.
                cmd.Parameters.AddWithValue( "year", year );

                cmd.ExecuteNonQuery();

                cmd.Dispose();
            }
            con.Close();

            // The notice is opened with Show, so it is non-modal and this form stays usable.
            FormSaveNotice form = new FormSaveNotice( "저장되었습니다." , false, false, 278 );
            form.Show();
            isSaved = true;
        }

        private void comboBoxPayCount_SelectedIndexChanged(object sender, EventArgs e) {
            AdjustForm();
        }

        private void button1_Click(object sender, EventArgs e) {
            CopyFromPrev();
        }

        /// <summary>
        /// Asks for confirmation first. The dialog offers only Yes and No, so any answer other than
        /// No continues.
        /// </summary>
        private void CopyFromPrev() {
            DialogResult result = MessageBox.Show( "정말로 저번 년도의 급여 대장 설정을 불러오시겠습니까 ?" , FormBase.brandTitle , MessageBoxButtons.YesNo, MessageBoxIcon.Question );

            if( result == DialogResult.No ) return;

            // The previous year is index + 2019. With 2020 selected this queries 2019, a year the
            // combo itself cannot show.
            int prevYear = comboBoxYear.SelectedIndex + 2020 - 1;

            OleDbConnection con = new OleDbConnection( FormBase.dbCs );
            con.Open();

            OleDbCommand cmd;
            int cnt = 0;

            cmd = new OleDbCommand(
                    @""
                  + @" select "
                  + @"      count(*) "
                  + @" from "
                  + @"      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PaySettingTable] "
                  + @" where "
                  + @"      year = " + prevYear
                  , con );

            OleDbDataReader rdr = cmd.ExecuteReader();
            while( rdr.Read() ) {
                if( rdr.IsDBNull( 0 ) == false ) cnt = rdr.GetInt32( 0 );
            }
            rdr.Close();
            cmd.Dispose();

            // The method returns before clearing the boxes, so the current entries survive when
            // the previous year has no row.
            if( cnt == 0 ) {
                MessageBox.Show( prevYear + " 년의 급여 대장 설정 자료가 존재하지 않습니다.", FormBase.brandTitle );
                con.Close();
                return;

            }

            // The count and the boxes are reset just as in GetDatasFromDB. Fields the earlier row
            // lacks therefore cannot keep stale text.
            comboBoxPayCount.SelectedIndex = 0;
            textBoxPay1.Text = "";
            textBoxPay2.Text = "";
            textBoxPay3.Text = "";
            textBoxPay4.Text = "";
            textBoxPay5.Text = "";
            textBoxPay6.Text = "";
            textBoxPay7.Text = "";
            textBoxPay8.Text = "";

            OleDbCommand cmd2 = new OleDbCommand(
                    @""
                  + @" select "
                  + @"      pay1, pay2, pay3, pay4, pay5, pay6, pay7, pay8, "
                  + @"      pay_count "
                  + @" from "
                  + @"      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PaySettingTable] "
                  + @" where year = " + prevYear, con );

            OleDbDataReader rdr2 = cmd2.ExecuteReader();
            try {
                // The row is read the same way as in GetDatasFromDB: titles from ordinals 0–7 and
                // the count from ordinal 8 minus 1. Nothing is written to the database here.
                while( rdr2.Read() ) {
                    comboBoxPayCount.SelectedIndex = rdr2.GetInt32( 8 ) - 1;
                    textBoxPay1.Text = rdr2.GetString( 0 );
                    textBoxPay2.Text = rdr2.GetString( 1 );
                    textBoxPay3.Text = rdr2.GetString( 2 );
                    textBoxPay4.Text = rdr2.GetString( 3 );
                    textBoxPay5.Text = rdr2.GetString( 4 );
                    textBoxPay6.Text = rdr2.GetString( 5 );
                    textBoxPay7.Text = rdr2.GetString( 6 );
                    textBoxPay8.Text = rdr2.GetString( 7 );
                }
            }
            catch( Exception ex ) {
                string expMsg = ex.Message;
            }
            rdr2.Close();
            con.Close();

            // Re-lays out for the copied count even when the index did not change.
            AdjustForm();

            // The copied values stay only in the form until the user clicks save, which writes
            // them under the currently selected year.
            MessageBox.Show( "저번 년도 설정을 불러왔습니다.\r\n\r\n확인 후 [저장] 을 클릭해주십시오." , FormBase.brandTitle );
        }
    }
}
