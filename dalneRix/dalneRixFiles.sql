-- dalneRixFiles.mdb (Form1.cs): the versions of the files this updater has installed.
create table updateFileTable (fileName text, fileVersion text);
