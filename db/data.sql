-- Sample data: the plainest data that lets every job of the program run.
-- The program's user is a MariaDB account too (the login fills the connection string with it).
CREATE USER IF NOT EXISTS 'kupai'@'localhost' IDENTIFIED BY '1234';
CREATE USER IF NOT EXISTS 'kupai'@'%' IDENTIFIED BY '1234';
GRANT ALL ON shops.* TO 'kupai'@'localhost', 'kupai'@'%';
GRANT ALL ON shopsz.* TO 'kupai'@'localhost', 'kupai'@'%';

-- One company (conc 1, hevra 01) and its user: the password is stored as the program stores it
-- (BrasaZo.Functions.EncryptDecrypt of '1234').
REPLACE INTO ect06 (user_name, password, conc, hevra, shana, teur) VALUES ('kupai', 'JIHO', '1', '01', YEAR(CURDATE()), 'קופאי');
REPLACE INTO emt03 (conc, hevra, machsan, teur, ifyun_eng_3, ifyun_dec_1, ifyun_dec_2, ifyun_dec_3, ifyun_heb_1, short_keys)
  VALUES ('1', '01', '100', 'חנות ראשית', '', 0, 100, 1, 'ל', 'כ');
REPLACE INTO ect36 (conc, hevra, kod_tnua, moked, teur) VALUES ('1', '01', '761', '000001', 'קופה 1');
