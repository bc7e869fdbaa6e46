/*
 * Registers an account with a remote service as soon as the form loads, and shows the outcome in a
 * message box. The constructor stores six caller-supplied values. The Load handler then calls
 * JoinBankdaKByWeb, which encodes each value, posts them as a form body and shows either the
 * server's reply text or the exception message.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;


namespace nordelor
{
    public partial class FormJoinBankdaK : Form
    {
        /// <summary>
        /// Set once by the constructor and read only when the request body is built.
        /// </summary>
        private string bsn = "";
        private string pw = "";
        private string name = "";
        private string represent = "";
        private string hp = "";
        private string email = "";

        public FormJoinBankdaK(
            string bsn, 
            string pw,
            string name,
            string represent,
            string hp,
            string email
        )
        {
            InitializeComponent();

            this.bsn = bsn;
            this.pw = pw;
            this.name = name;
            this.represent = represent;
            this.hp = hp;
            this.email = email;
        }
        private void JoinBankdaKByWeb()
        {
            WebResponse wr = null;
            string url = "http://www.ledger-service.example/signup/joinBankdaK.php";
            char[] sp = { '?', '=', '&' };
            byte[] data = null;
            int st = 0;
            int ix;
            String str_return = "";
            String param = "bsn=" + FormBase.EncodeFormValue(bsn) + "&pw=" + FormBase.EncodeFormValue(pw) + "&name=" + FormBase.EncodeFormValue(name) + "&represent=" + FormBase.EncodeFormValue(represent) + "&hp=" + FormBase.EncodeFormValue(hp) + "&email=" + FormBase.EncodeFormValue(email);


            try
            {
                WebRequest req = WebRequest.Create(url);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";

                StringBuilder sb = new StringBuilder();
                if (param != null)
                {
                    // Copies param into sb one piece at a time, each run of text followed by its
                    // '?', '=' or '&' separator, so sb ends up identical to param; "bsn=1&pw=2"
                    // yields "bsn", "=", "1", "&", "pw", "=", "2".
                    while (st < param.Length)
                    {
                        ix = param.IndexOfAny(sp, st);
                        if (ix == -1)
                        {
                            sb.Append(param.Substring(st, (param.Length - st)));
                            break;
                        }
                        else
                        {
                            sb.Append(param.Substring(st, (ix - st)));
                            sb.Append(param.Substring(ix, 1));
                            st = ix + 1;
                        }
                    }
                    // ContentLength must hold the byte count before the request stream is opened,
                    // and with Encoding.Default that count depends on the machine's code page for
                    // non-ASCII text.
                    data = Encoding.Default.GetBytes(sb.ToString());
                    req.ContentLength = data.Length;

                    Stream st_req_stream = req.GetRequestStream();
                    st_req_stream.Write(data, 0, data.Length);
                    st_req_stream.Close();
                }
                else
                {
                    req.ContentLength = 0;
                }

                wr = req.GetResponse();

                Stream st_res = wr.GetResponseStream();
                Encoding code = Encoding.Default;
                str_return = new StreamReader(st_res, code).ReadToEnd();

            }
            catch (Exception ex)
            {
                // The early return skips the reply box, but finally still closes any response
                // already obtained.
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                if (wr != null) wr.Close();
            }
            MessageBox.Show(str_return);
        }

        private void FormJoinBankdaK_Load(object sender, EventArgs e)
        {
            // The request runs synchronously on the UI thread, so the form stays unresponsive
            // until the server answers or the request fails.
            JoinBankdaKByWeb();
        }
    }
}
