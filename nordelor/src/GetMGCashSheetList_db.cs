/*
 * Two plain data holders whose public string fields all start empty rather than null: one holds a
 * year, a month, an upload result and a creation time, and the other holds one row of named text
 * fields.
 */
namespace nordelor
{
    class db_upload_result
    {
        public string year = "";
        public string month = "";
        public string upload_result = "";
        public string created_datetime = "";
    }
    class db_upload_to_bankda
    {
        public string        DFRT_DE = "";
        public string        ACC_NM = "";
        public string        REMK = "";
        public string        CR_TMM_OCUR_AMT = "";
        public string        DR_TMM_OCUR_AMT = "";
        public string        OPNT_ACC_NM = "";
        public string        FDSRC_NM = "";
        public string        BCNC_NM = "";
        public string        BSNS_NM = "";
        public string        ACCT_NUMBER = "";
        public string        ACCT_MNGT_NM = "";
    }
}
