-- jalterex.dll: the local Jet database of FormLogin (FormLogin.cs:897-946, 404-498), kept as SQLite.
-- One row: remember ID ('Y'/'N'), remember password ('Y'/'N'), the ID and the password ('.' = none).
CREATE TABLE setUpTable (saveID TEXT, savePW TEXT, userID TEXT, userPW TEXT);
INSERT INTO setUpTable (saveID, savePW, userID, userPW) VALUES ('N', 'N', '.', '.');
