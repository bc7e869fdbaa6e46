-- Catalog nordelor_base of the SQL Server (nordelor_base.dbo.*): the tables and columns the code uses.
CREATE TABLE nordelor_users (db_no INTEGER PRIMARY KEY AUTOINCREMENT, userID TEXT NOT NULL, userPW TEXT,
    registerTimestamp DATETIME, business_code TEXT, cert_name TEXT, cert_password TEXT, w4c_systemcode TEXT);
CREATE TABLE NordeLorNotepadTable (db_no INTEGER PRIMARY KEY AUTOINCREMENT, user_id TEXT, notepad TEXT, initText TEXT);
CREATE TABLE SettingTable (userID TEXT, settingKey TEXT, settingData TEXT);
CREATE TABLE UploadStatusTable (db_no INTEGER PRIMARY KEY AUTOINCREMENT, created_datetime DATETIME, user_id TEXT,
    send_type TEXT, is_finished TEXT, status TEXT, send_result TEXT, year_month TEXT, manager_id TEXT,
    file_folder TEXT NOT NULL DEFAULT '', file_name TEXT NOT NULL DEFAULT '');
CREATE TABLE BatchWorkInServerTable (db_no INTEGER PRIMARY KEY AUTOINCREMENT, user_id TEXT, user_name TEXT,
    send_type INTEGER, manager_id TEXT, base_year INTEGER, year INTEGER, month INTEGER, cert_name TEXT,
    cert_password TEXT, w4c_id TEXT, batch_status TEXT NOT NULL DEFAULT 'WAITING', result TEXT,
    created_datetime DATETIME DEFAULT CURRENT_TIMESTAMP, file_folder TEXT NOT NULL DEFAULT '', file_name TEXT NOT NULL DEFAULT '');
