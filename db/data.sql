-- Sample data: the plainest data that lets every job of the program run.
-- The program's user is a MariaDB account too (the login fills the connection string with it).
CREATE USER IF NOT EXISTS 'kupai'@'localhost' IDENTIFIED BY '1234';
CREATE USER IF NOT EXISTS 'kupai'@'%' IDENTIFIED BY '1234';
GRANT ALL ON shops.* TO 'kupai'@'localhost', 'kupai'@'%';
GRANT ALL ON shopsz.* TO 'kupai'@'localhost', 'kupai'@'%';

-- One company (conc 1, hevra 01) and its user. The password is the MariaDB account's, which the
-- login connects with; ect06 holds none, so at its first login the program writes the user, with
-- the password as it stores it (BrasaZo's EncryptDecrypt), into its XML folder for offline work.
REPLACE INTO ect06 (user_name, password, conc, hevra, shana, teur) VALUES ('kupai', '', '1', '01', YEAR(CURDATE()), 'קופאי');
REPLACE INTO emt03 (conc, hevra, machsan, teur, ifyun_eng_3, ifyun_dec_1, ifyun_dec_2, ifyun_dec_3, ifyun_heb_1, short_keys)
  VALUES ('1', '01', '100', 'חנות ראשית', '', 1, 100, 1, 'ל', 'כ');
REPLACE INTO ect36 (conc, hevra, kod_tnua, moked, teur) VALUES ('1', '01', '761', '000001', 'קופה 1');

-- Parameters (ect02) that the program reads; '0' is every company and year, ' ' every user.
REPLACE INTO ect02 (conc, hevra, shana, kod_parm, from_val, to_val, user_name) VALUES
  ('1', '0', '0', 'שם', 'חברה לדוגמה', NULL, ' '),
  ('1', '01', '0', 'שם', 'חנויות', NULL, ' '),
  ('0', '0', '0', 'סוג-מערכת-אשכולבו', '1', NULL, ' '),
  ('0', '0', '0', 'מצב-ישות-סגור', 'סגור', NULL, ' '),
  ('0', '0', '0', 'מספר-עוסק-חברה', '512345678', NULL, ' '),
  ('0', '0', '0', 'קוד-תנועה-ע-מכירה', '761', NULL, ' '),
  ('0', '0', '0', 'קוד-כמות-יחידה', 'יח', NULL, ' '),
  ('0', '0', '0', 'קוד-כמות-קילו', 'קג', NULL, ' '),
  ('0', '0', '0', 'קוד-כמות-גרם', 'גר', NULL, ' '),
  ('0', '0', '0', 'שיטת-חיוב-ק-תק-אב', 'אב', NULL, ' '),
  ('0', '0', '0', 'הצ-מ-ב-ד-פ-מ-אשכולבו', 'כ', NULL, ' '),
  ('0', '0', '0', 'סיסמת-ש-מחיר-אשכולבו', '4321', NULL, ' '),
  ('0', '0', '0', 'הצ-יתרת-תק-ב-ח-אשכולבו', 'כ', NULL, ' '),
  ('0', '0', '0', 'חשבון-תקציב-מחדלי', '7000', NULL, ' '),
  ('0', '0', '0', 'סכום-מקס-עסקה-מזדמן', '1000', NULL, ' '),
  ('0', '0', '0', 'אשכולבו-אשראי-חודשי', 'ל', NULL, ' '),
  ('0', '0', '0', 'אשכולבו-תח-תק-לחיוב', 'כ', NULL, ' '),
  ('0', '0', '0', 'סימן-מפריד-בקורא-צק', '/', NULL, ' '),
  ('0', '0', '0', 'סוג-תקבול-מזומן', '01', NULL, ' '),
  ('0', '0', '0', 'סוג-תקבול-המחאה', '02', NULL, ' '),
  ('0', '0', '0', 'סוג-תקבול-שובר-חיוב', '03', NULL, ' '),
  ('0', '0', '0', 'סוג-תקבול-שובר-זיכוי', '04', NULL, ' '),
  ('0', '0', '0', 'טב-ק-קוד-תק-אשכולבו', 'קוד-תקבול', NULL, ' '),
  ('0', '0', '0', 'אפ-לבצע-עיסקה-בקרדיט', 'כ', NULL, ' '),
  ('0', '0', '0', 'מספר-תש-עיסקה-קרדיט', '12', NULL, ' '),
  ('0', '0', '0', 'מספר-תשלומים-באשראי', '3', NULL, ' '),
  ('0', '0', '0', 'סכום-הפרשים-אשכולבו', '0.1', '0.05', ' '),
  ('0', '0', '0', 'הפ-ע-עס-המ-אשכולבו', '100', '0', ' ');

-- Card codes: the card company (ect11.kod) and its receipt code (eteur), and the value date rule.
REPLACE INTO ect11 (conc, hevra, tavla, kod, teur, eteur) VALUES
  ('0', '0', 'קוד-תקבול', '1', 'ישראכרט', '11'), ('0', '0', 'קוד-תקבול', '2', 'ויזה כאל', '12'),
  ('0', '0', 'קוד-תקבול', '3', 'דיינרס', '13'), ('0', '0', 'קוד-תקבול', '4', 'אמריקן אקספרס', '14'),
  ('0', '0', 'קוד-תקבול', '5', 'JCB', '15'), ('0', '0', 'קוד-תקבול', '6', 'לאומי קארד', '16');
REPLACE INTO eht211 (conc, hevra, kod, from_yom, to_yom, shotef, tosefet_yamim) VALUES
  ('1', '01', '12', 1, 31, 'ל', 30);
REPLACE INTO ect14 (conc, hevra, bank) VALUES ('1', '01', '12');

-- Products: two by the unit, one by weight, one with no price; the cashier types the short name (shem_katzar).
REPLACE INTO emv012 (conc, hevra, parit, teur, teur_parit_win, kod_kamut, teur_kod_kamut, shem_katzar, matzav, parit_mchiron, parit_mivtza) VALUES
  ('1', '01', '1001', 'לחם', 'לחם', 'יח', 'יחידה', '1001', 'פעיל', '1001', NULL),
  ('1', '01', '1002', 'חלב', 'חלב', 'יח', 'יחידה', '1002', 'פעיל', '1002', NULL),
  ('1', '01', '2001', 'עגבניות', 'עגבניות', 'קג', 'קילו', '2001', 'פעיל', '2001', NULL),
  ('1', '01', '3001', 'מוצר ללא מחיר', 'מוצר ללא מחיר', 'יח', 'יחידה', '3001', 'פעיל', '3001', NULL);
REPLACE INTO emt01 (conc, hevra, parit, shem_katzar, kod_kamut, teur) VALUES
  ('1', '01', '1001', '1001', 'יח', 'לחם'), ('1', '01', '1002', '1002', 'יח', 'חלב'),
  ('1', '01', '2001', '2001', 'קג', 'עגבניות'), ('1', '01', '3001', '3001', 'יח', 'מוצר ללא מחיר');

-- Customers: a parent, one charged on account (its budget is charged to the parent), and one
-- external customer who pays.
REPLACE INTO ept01 (conc, hevra, kod_taktziv, teur, kod_kvutza, matzav, kod_taktziv_av, sw_mechira_hitzoni, tikrat_ashray, mchiron) VALUES
  ('1', '01', '10', 'רשת גנים', 'A', 'פעיל', '10', 'ל', 0, 'M1'),
  ('1', '01', '100', 'גן ילדים', 'A', 'פעיל', '10', 'ל', 1000, 'M1'),
  ('1', '01', '900', 'לקוח מזדמן', 'A', 'פעיל', '900', 'כ', 0, 'M1');
REPLACE INTO ept011 (conc, hevra, kod_tachlifi, kod_taktziv) VALUES ('1', '01', '5555', '100');

-- Price lists: the group's list M1 over the base list BASE, rounded to 2 places.
REPLACE INTO est153 (conc, hevra, machsan, kod_kvutza, mchiron) VALUES ('1', '01', '100', 'A', 'M1');
REPLACE INTO est02 (conc, hevra, mchiron, igul_mchir) VALUES ('1', '01', 'M1', 2), ('1', '01', 'BASE', 2);
REPLACE INTO est03 (conc, hevra, mchiron, d_tokef, mchiron_basis, achuz_basis) VALUES
  ('1', '01', 'M1', '2020-01-01', 'BASE', 0);
REPLACE INTO est04 (conc, hevra, mchiron, d_tokef, parit, mchir, achuz_hanacha, mchiron_basis, achuz_basis) VALUES
  ('1', '01', 'M1', '2020-01-01', '1001', 8.5, 0, NULL, 0),
  ('1', '01', 'M1', '2020-01-01', '2001', 7.9, 0, NULL, 0),
  ('1', '01', 'BASE', '2020-01-01', '1002', 6.2, 0, NULL, 0);

-- Budgets: the yearly budget of the parent, the store room's rule and monthly budget.
DELETE FROM ept07 WHERE conc = '1' AND hevra = '01';
INSERT INTO ept07 (conc, hevra, shana, kod_taktziv, heshbon_taktziv, kod_tnua, sug_tnua, schum_mdr, stat) VALUES
  ('1', '01', YEAR(CURDATE()), '10', '7000', '761', 'פז', 20000, '15'),
  ('1', '01', YEAR(CURDATE()), '100', '7000', '761', 'פז', 1000, '15');
REPLACE INTO ept14 (conc, hevra, machsan, kod_taktziv, tikrat_ashray, shitat_hyuv) VALUES ('1', '01', '100', '100', 1000, 'אב');
REPLACE INTO emt035 (conc, hevra, machsan, kod_taktziv, schum) VALUES ('1', '01', '100', '100', 500);

-- A shortcut set of the store room.
REPLACE INTO emt033 (conc, hevra, machsan, kod_set, teur) VALUES ('1', '01', '100', '1', 'מאפייה');
REPLACE INTO emt034 (conc, hevra, machsan, kod_set, short_kod, parit) VALUES
  ('1', '01', '100', '1', '1', '1001'), ('1', '01', '100', '1', '2', '1002');

-- The Z reports of this year are numbered from 1.
INSERT IGNORE INTO shopsz.DocZSerialTbl (Shana, DocZnumber) VALUES (YEAR(CURDATE()), 0);

-- An offer (used once discounts are registered on the station): 10% off bread for group A, given
-- as a line of the discount item 9001.
REPLACE INTO ect02 (conc, hevra, shana, kod_parm, from_val, to_val, user_name) VALUES
  ('0', '0', '0', 'פריט-עבור-מבצע-הנחה', '9001', NULL, ' ');
REPLACE INTO emv012 (conc, hevra, parit, teur, teur_parit_win, kod_kamut, teur_kod_kamut, shem_katzar, matzav, parit_mchiron, parit_mivtza) VALUES
  ('1', '01', '9001', 'הנחה', 'הנחה', 'יח', 'יחידה', '9001', 'פעיל', '9001', NULL);
REPLACE INTO emt01 (conc, hevra, parit, shem_katzar, kod_kamut, teur) VALUES ('1', '01', '9001', '9001', 'יח', 'הנחה');
REPLACE INTO est731 (conc, hevra, sug_mivtza, teur) VALUES ('1', '01', '1', 'הנחה');
REPLACE INTO est732 (conc, hevra, sug_mivtza, kod_mivtza, teur, machsan, me_date, ad_date, schum_lezikuy, kod_kvutza, achuz_hanacha_glob, mchir_kavua, sw_betokef)
  VALUES ('1', '01', '1', '1', '10% על לחם', '100', '2020-01-01', '2099-12-31', NULL, 'A', 10, NULL, 'כ');
REPLACE INTO est733 (conc, hevra, sug_mivtza, kod_mivtza, parit, kamut, parit_bonus, kamut_bonus, mchir_kavua, achuz_hanacha)
  VALUES ('1', '01', '1', '1', '1001', 1, NULL, NULL, NULL, NULL);
