-- Catalog nordelor_users of the SQL Server: one set of tables per facility, named nordelor_users.dbo.[<prefix>Table].
-- {P} stands for the prefix (FormBase.userTablePrefix = the facility's user ID). The tables and columns the code uses.
CREATE TABLE IF NOT EXISTS [{P}BankTable] (db_no INTEGER PRIMARY KEY AUTOINCREMENT, bank_account_title TEXT NOT NULL DEFAULT '',
    bank_name TEXT NOT NULL DEFAULT '', bank_owner_sn TEXT NOT NULL DEFAULT '', bank_account_number TEXT NOT NULL DEFAULT '',
    bank_password TEXT NOT NULL DEFAULT '', bank_id TEXT NOT NULL DEFAULT '', bank_id_pw TEXT NOT NULL DEFAULT '',
    b_code TEXT NOT NULL DEFAULT '', money_from TEXT NOT NULL DEFAULT '', bank_type TEXT NOT NULL DEFAULT '', data_order INTEGER NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS [{P}BankNoteTable] (db_no INTEGER PRIMARY KEY AUTOINCREMENT, bankDate TEXT, bankMemo TEXT, bankMoney INTEGER,
    noteid TEXT, dataType TEXT, bankRemain INTEGER, noteNo INTEGER, dataFrom TEXT NOT NULL DEFAULT '');
CREATE TABLE IF NOT EXISTS [{P}AccountDataTable] (db_no INTEGER PRIMARY KEY AUTOINCREMENT, notedate TEXT, notememo TEXT, acc_io TEXT,
    dcode TEXT, op_acc_io TEXT, op_dcode TEXT, money INTEGER, client TEXT, b_code TEXT, moneyfrom_code TEXT,
    bankdata_db_no INTEGER, group_index INTEGER, note_order INTEGER);
CREATE TABLE IF NOT EXISTS [{P}BusinessName] (b_code TEXT, b_name TEXT, is_default TEXT NOT NULL DEFAULT 'N');
CREATE TABLE IF NOT EXISTS [{P}MoneyFromTable] (moneyfrom_code TEXT, moneyfrom_title TEXT);
CREATE TABLE IF NOT EXISTS [{P}AAccTable] (acc_kind TEXT, acc_io TEXT, acc_year TEXT, lcode TEXT, lcodetext TEXT, mcode TEXT, mcodetext TEXT,
    scode TEXT, scodetext TEXT, dcode TEXT, dcodetext TEXT, memo TEXT NOT NULL DEFAULT '', moneyfrom_code TEXT NOT NULL DEFAULT '');
CREATE TABLE IF NOT EXISTS [{P}BudgetTable] (db_no INTEGER PRIMARY KEY AUTOINCREMENT, year INTEGER, budget_io TEXT, budget_step INTEGER,
    b_code TEXT, moneyfrom_code TEXT, dcode TEXT, budget INTEGER, budget_gov1 INTEGER, budget_gov2 INTEGER, budget_gov3 INTEGER, budget_proof TEXT);
CREATE TABLE IF NOT EXISTS [{P}PaySettingTable] (year INTEGER, pay1 TEXT, pay2 TEXT, pay3 TEXT, pay4 TEXT, pay5 TEXT, pay6 TEXT, pay7 TEXT, pay8 TEXT,
    minus1 TEXT, minus2 TEXT, minus3 TEXT, minus4 TEXT, minus5 TEXT, minus6 TEXT, minus7 TEXT, minus8 TEXT,
    c_minus1 TEXT, c_minus2 TEXT, c_minus3 TEXT, c_minus4 TEXT, c_minus5 TEXT, c_minus6 TEXT, c_minus7 TEXT, c_minus8 TEXT,
    pay_count INTEGER, minus_count INTEGER, c_minus_count INTEGER);
CREATE TABLE IF NOT EXISTS [{P}PayTable] (db_no INTEGER PRIMARY KEY AUTOINCREMENT, e_no INTEGER, p_year INTEGER, p_month INTEGER, paytype TEXT,
    paydate TEXT, work_days INTEGER, work_times INTEGER, extend_times INTEGER, night_times INTEGER, holiday_times INTEGER,
    retire_money INTEGER, e_pos TEXT NOT NULL DEFAULT '');
CREATE TABLE IF NOT EXISTS [{P}PayDetailTable] (pay_db_no INTEGER, money_type TEXT, paydw_index INTEGER, money INTEGER);
CREATE TABLE IF NOT EXISTS [{P}EmployeeTable] (db_no INTEGER PRIMARY KEY AUTOINCREMENT, e_name TEXT, w4c_e_code TEXT, paytype TEXT, e_code TEXT, e_pos TEXT);
