using System;

namespace nordelor
{
    /// <summary>
    /// One employee row read by FormUploadPayExcel: the employee code of the spreadsheet, the pay
    /// date (yyyyMMdd) and up to eight amounts per group. list_pay[j] belongs to the j-th pay
    /// title, list_minus[j] and list_cminus[j] (employee and company share) to the j-th deduction
    /// title.
    /// </summary>
    public class DB_pay
    {
        public String e_code = "";
        public String paydate = "";
        public double[] list_pay = new double[8];
        public double[] list_minus = new double[8];
        public double[] list_cminus = new double[8];
    }
}
