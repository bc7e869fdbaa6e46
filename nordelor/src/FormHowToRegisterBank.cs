/*
 * Shows registration guidance for a chosen bank: each bank button points the embedded web browser
 * at a remote page whose query carries that button's two-digit bank code. The browser sits
 * off-screen at (5000, 5000), so the page itself is never seen. When loading finishes, the
 * completion handler copies the page body's plain text, reflows its line breaks and places it in
 * the visible multiline text box. Navigation is asynchronous, so the text box changes only after
 * the completion event, not at the moment a button is clicked.
 */
using System;
using System.Windows.Forms;

namespace nordelor
{
    public partial class FormHowToRegisterBank : Form
    {
        public FormHowToRegisterBank()
        {
            // Must run first, since it creates the browser and text box and attaches every click
            // and browser event handler below.
            InitializeComponent();
        }

        /// <summary>
        /// Attached to Load; nothing is prepared here, so the guide text box stays empty until a
        /// bank button is clicked.
        /// </summary>
        private void FormHowToRegisterBank_Load(object sender, EventArgs e)
        {

        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {

        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {

        }

        /// <summary>
        /// Every bank handler below has this same shape and differs only in the bank_code value at
        /// the end of the address.
        /// </summary>
        private void buttonBank03_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=03");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonBank04_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=04");
        }

        private void buttonBank05_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=05");
        }

        private void buttonBank11_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=11");
        }

        private void buttonBank20_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=20");
        }

        private void buttonBank23_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=23");
        }

        private void buttonBank26_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=26");
        }

        private void buttonBank27_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=27");
        }

        private void buttonBank31_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=31");
        }

        private void buttonBank32_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=32");
        }

        private void buttonBank34_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=34");
        }

        private void buttonBank35_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=35");
        }

        private void buttonBank37_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=37");
        }

        private void buttonBank39_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=39");
        }

        private void buttonBank45_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=45");
        }

        private void buttonBank48_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=48");
        }
        private void buttonBank71_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=71");
        }

        private void buttonBank81_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=81");
        }

        private void buttonBank88_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=88");
        }

        private void buttonBank89_Click(object sender, EventArgs e)
        {
            webBrowser1.Navigate("http://www.bankda.com/speed_bank/ViewBank.php?bank_code=89");
        }

        /// <summary>
        /// Turns the loaded page into readable guide text; the replacements run in a fixed order
        /// and each one relies on the ones before it.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            //변수
            string str = "";

            str = webBrowser1.Document.Body.InnerText;
            // Triple breaks must go before double ones: "a\r\n\r\n\r\nb" becomes "ab" here,
            // whereas stripping pairs first would leave "a\r\nb" behind.
            str = str.Replace("\r\n\r\n\r\n", "");
            str = str.Replace("\r\n\r\n", "");
            str = str.Replace("\r\n  \r\n \r\n", "");
            str = str.Replace("  \r\n \r\n▣", "\r\n▣");
            // Every break still left is doubled, so "a\r\nb" becomes "a\r\n\r\nb", putting a blank
            // line between items.
            str = str.Replace("\r\n", "\r\n\r\n");
            // Runs after the doubling, so the three breaks it adds before each ◈ marker stay three
            // and set each section apart.
            str = str.Replace("◈", "\r\n\r\n\r\n◈");
            str = "\r\n" + str + "\r\n";
            // Both search strings contain the doubled breaks made above, so they match only after
            // that doubling has run. This one rejoins a bracketed notice that the doubling split
            // over two lines, and the next trims surplus blank lines after a list item.
            str = str.Replace("[사전 인터넷뱅킹 가입 필수 \r\n\r\n(은행별 필요서류 또는 방문여부가 상이할 수 있으니 필히 직접 체크하시기 바랍니다.)]", "[사전 인터넷뱅킹 가입 필수(은행별 필요서류 또는 방문여부가 상이할 수 있으니 필히 직접 체크하시기 바랍니다.)]");
            str = str.Replace("- [회원가입] > [개인회원가입]에서 회원가입 \r\n\r\n\r\n\r\n\r\n", "- [회원가입] > [개인회원가입]에서 회원가입 \r\n\r\n\r\n");

            // Assignment replaces the whole text, so picking another bank discards the previous
            // bank's guide.
            textBoxGuide.Text = str;
        }
    }
}
