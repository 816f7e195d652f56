-- Schema of the two databases the program uses, for MariaDB (run in the default sql_mode; the
-- program's connections set sql_mode=ORACLE). shops: the main database; shopsz: the Z-report
-- database, which stood in an Access file (LordenixBoData.mdb).
CREATE DATABASE IF NOT EXISTS shops CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE DATABASE IF NOT EXISTS shopsz CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
USE shops;

CREATE TABLE IF NOT EXISTS ect02 (conc VARCHAR(3), hevra VARCHAR(2), shana VARCHAR(4), kod_parm VARCHAR(40),
  from_val VARCHAR(250), to_val VARCHAR(250), teur VARCHAR(60), eteur VARCHAR(60), user_name VARCHAR(30),
  PRIMARY KEY (conc, hevra, shana, kod_parm, user_name));
CREATE TABLE IF NOT EXISTS ect06 (user_name VARCHAR(30) PRIMARY KEY, password VARCHAR(30), conc VARCHAR(3),
  hevra VARCHAR(2), shana VARCHAR(4), teur VARCHAR(60));
CREATE TABLE IF NOT EXISTS ect062 (user_name VARCHAR(30), user_name_av VARCHAR(30), pwd VARCHAR(30), teur VARCHAR(60),
  conc VARCHAR(3), hevra VARCHAR(2), shana VARCHAR(4), system_type VARCHAR(10), sw_active VARCHAR(2),
  PRIMARY KEY (user_name, user_name_av));
CREATE TABLE IF NOT EXISTS ect07 (tavla VARCHAR(20), hodaa VARCHAR(20), teur VARCHAR(200), eteur VARCHAR(200),
  PRIMARY KEY (tavla, hodaa));
CREATE TABLE IF NOT EXISTS ect11 (conc VARCHAR(3), hevra VARCHAR(2), tavla VARCHAR(20), kod VARCHAR(20), teur VARCHAR(60),
  eteur VARCHAR(60), PRIMARY KEY (conc, hevra, tavla, kod));
CREATE TABLE IF NOT EXISTS ect14 (conc VARCHAR(3), hevra VARCHAR(2), bank VARCHAR(5), PRIMARY KEY (conc, hevra, bank));
CREATE TABLE IF NOT EXISTS ect36 (conc VARCHAR(3), hevra VARCHAR(2), kod_tnua VARCHAR(5), moked VARCHAR(6), teur VARCHAR(60),
  PRIMARY KEY (conc, hevra, kod_tnua, moked));
CREATE TABLE IF NOT EXISTS ect361 (conc VARCHAR(3), hevra VARCHAR(2), moked VARCHAR(6), machsan VARCHAR(10),
  serial_number VARCHAR(60), PRIMARY KEY (conc, hevra, moked));
CREATE TABLE IF NOT EXISTS ect37 (conc VARCHAR(3), hevra VARCHAR(2), user_name VARCHAR(30), kod_tnua VARCHAR(5), moked VARCHAR(6),
  PRIMARY KEY (conc, hevra, user_name, kod_tnua));
CREATE TABLE IF NOT EXISTS eht01 (conc VARCHAR(3), hevra VARCHAR(2), heshbon VARCHAR(15), teur VARCHAR(60), eteur VARCHAR(60),
  matzav VARCHAR(15), PRIMARY KEY (conc, hevra, heshbon));
CREATE TABLE IF NOT EXISTS eht211 (conc VARCHAR(3), hevra VARCHAR(2), kod VARCHAR(20), from_yom NUMERIC(2), to_yom NUMERIC(2),
  shotef VARCHAR(2), tosefet_yamim NUMERIC(4), PRIMARY KEY (conc, hevra, kod, from_yom));
CREATE TABLE IF NOT EXISTS ebt17 (conc VARCHAR(3), hevra VARCHAR(2), moked VARCHAR(6), teuda NUMERIC(10), heshbon VARCHAR(15),
  PRIMARY KEY (conc, hevra, moked, teuda));
CREATE TABLE IF NOT EXISTS ebt78 (conc VARCHAR(3), hevra VARCHAR(2), kod_tnua_makor VARCHAR(5), moked_makor VARCHAR(6),
  teuda_makor NUMERIC(10), shura_makor NUMERIC(6), shura_miyun NUMERIC(6), kamut_takin NUMERIC(14,3), kamut_pasul NUMERIC(14,3),
  kamut_hozer_sapak NUMERIC(14,3), kamut_letikun NUMERIC(14,3),
  PRIMARY KEY (conc, hevra, kod_tnua_makor, moked_makor, teuda_makor, shura_makor, shura_miyun));
CREATE TABLE IF NOT EXISTS emt01 (conc VARCHAR(3), hevra VARCHAR(2), parit VARCHAR(20), shem_katzar VARCHAR(20), kod_kamut VARCHAR(5),
  teur VARCHAR(60), PRIMARY KEY (conc, hevra, parit));
CREATE TABLE IF NOT EXISTS emt03 (conc VARCHAR(3), hevra VARCHAR(2), machsan VARCHAR(10), teur VARCHAR(60), ifyun_eng_3 VARCHAR(20),
  ifyun_dec_1 NUMERIC(14,2), ifyun_dec_2 NUMERIC(14,2), ifyun_dec_3 NUMERIC(14,2), ifyun_heb_1 VARCHAR(2), short_keys VARCHAR(2),
  PRIMARY KEY (conc, hevra, machsan));
CREATE TABLE IF NOT EXISTS emt032 (conc VARCHAR(3), hevra VARCHAR(2), machsan VARCHAR(10), kod_taktziv VARCHAR(15),
  PRIMARY KEY (conc, hevra, machsan, kod_taktziv));
CREATE TABLE IF NOT EXISTS emt033 (conc VARCHAR(3), hevra VARCHAR(2), machsan VARCHAR(10), kod_set VARCHAR(5), teur VARCHAR(60),
  PRIMARY KEY (conc, hevra, machsan, kod_set));
CREATE TABLE IF NOT EXISTS emt034 (conc VARCHAR(3), hevra VARCHAR(2), machsan VARCHAR(10), kod_set VARCHAR(5), short_kod VARCHAR(10),
  parit VARCHAR(20), PRIMARY KEY (conc, hevra, machsan, kod_set, short_kod));
CREATE TABLE IF NOT EXISTS emt035 (conc VARCHAR(3), hevra VARCHAR(2), machsan VARCHAR(10), kod_taktziv VARCHAR(15), schum NUMERIC(14,2),
  PRIMARY KEY (conc, hevra, machsan, kod_taktziv));
CREATE TABLE IF NOT EXISTS emt18 (conc VARCHAR(3), hevra VARCHAR(2), zover VARCHAR(20), parit VARCHAR(20), machsan VARCHAR(10),
  itur VARCHAR(10), atzva VARCHAR(10), kamut_sofit NUMERIC(14,3), kamut_zmanit NUMERIC(14,3),
  PRIMARY KEY (conc, hevra, zover, parit, machsan, itur, atzva));
CREATE TABLE IF NOT EXISTS emt20 (conc VARCHAR(3), hevra VARCHAR(2), machsan VARCHAR(10), itur VARCHAR(10), PRIMARY KEY (conc, hevra, machsan, itur));
CREATE TABLE IF NOT EXISTS emt25 (conc VARCHAR(3), hevra VARCHAR(2), moked VARCHAR(6), teuda NUMERIC(10), PRIMARY KEY (conc, hevra, moked, teuda));
CREATE TABLE IF NOT EXISTS emt26 (conc VARCHAR(3), hevra VARCHAR(2), moked VARCHAR(6), teuda NUMERIC(10), shura NUMERIC(6), d_erua DATETIME,
  PRIMARY KEY (conc, hevra, moked, teuda, shura));
CREATE TABLE IF NOT EXISTS emt29 (conc VARCHAR(3), hevra VARCHAR(2), moked VARCHAR(6), teuda NUMERIC(10), tofes VARCHAR(5), kod_tnua VARCHAR(5),
  d_rishum DATETIME, d_mismach DATETIME, d_erua DATETIME, hodesh_mlay VARCHAR(6), machsan VARCHAR(10), peilut VARCHAR(5),
  print_status VARCHAR(2), stat VARCHAR(2), user_name VARCHAR(30), PRIMARY KEY (conc, hevra, moked, teuda));
CREATE TABLE IF NOT EXISTS emt291 LIKE emt29;
CREATE TABLE IF NOT EXISTS emt30 (conc VARCHAR(3), hevra VARCHAR(2), moked VARCHAR(6), teuda NUMERIC(10), shura NUMERIC(6), machsan VARCHAR(10),
  parit VARCHAR(20), atzva VARCHAR(10), itur VARCHAR(10), PRIMARY KEY (conc, hevra, moked, teuda, shura));
CREATE TABLE IF NOT EXISTS emt301 LIKE emt30;
CREATE TABLE IF NOT EXISTS emt31 (conc VARCHAR(3), hevra VARCHAR(2), moked VARCHAR(6), teuda NUMERIC(10), ifyun_1 VARCHAR(60), ifyun_2 VARCHAR(60),
  ifyun_3 VARCHAR(60), ifyun_4 VARCHAR(60), ifyun_5 VARCHAR(60), ifyun_6 VARCHAR(60), ifyun_7 VARCHAR(60), ifyun_8 VARCHAR(60),
  ifyun_9 VARCHAR(60), ifyun_10 VARCHAR(60), PRIMARY KEY (conc, hevra, moked, teuda));
CREATE TABLE IF NOT EXISTS emt175 (conc VARCHAR(3), hevra VARCHAR(2), heshbon VARCHAR(15), shana VARCHAR(4), zan VARCHAR(10), kod_amuda VARCHAR(5),
  parit VARCHAR(20), kod_sivug VARCHAR(5), kamut_rashit NUMERIC(14,3), checked VARCHAR(2), PRIMARY KEY (conc, hevra, heshbon, shana, zan));
CREATE TABLE IF NOT EXISTS emt176 LIKE emt175;
CREATE TABLE IF NOT EXISTS emt961 (conc VARCHAR(3), hevra VARCHAR(2), kod_parit VARCHAR(20), parit VARCHAR(20), atzva VARCHAR(10),
  PRIMARY KEY (conc, hevra, kod_parit));
CREATE TABLE IF NOT EXISTS emv01 (conc VARCHAR(3), hevra VARCHAR(2), parit VARCHAR(20), teur VARCHAR(60), kod_kamut VARCHAR(5),
  teur_kod_kamut VARCHAR(20), shem_katzar VARCHAR(20), PRIMARY KEY (conc, hevra, parit));
CREATE TABLE IF NOT EXISTS emv012 (conc VARCHAR(3), hevra VARCHAR(2), parit VARCHAR(20), teur VARCHAR(60), teur_parit_win VARCHAR(60),
  kod_kamut VARCHAR(5), teur_kod_kamut VARCHAR(20), shem_katzar VARCHAR(20), matzav VARCHAR(15), parit_mchiron VARCHAR(20),
  parit_mivtza VARCHAR(20), PRIMARY KEY (conc, hevra, parit));
CREATE TABLE IF NOT EXISTS eml26 (conc VARCHAR(3), hevra VARCHAR(2), mis_ratz NUMERIC(12), user_name VARCHAR(30), d_tikun DATETIME,
  t_tikun VARCHAR(8), op VARCHAR(6), `when` VARCHAR(6), moked VARCHAR(6), teuda NUMERIC(10), shura NUMERIC(6), tat_shura NUMERIC(6),
  tofes VARCHAR(5), kod_tnua VARCHAR(5), d_erua DATETIME, d_mismach DATETIME, hodesh_mlay VARCHAR(6), kod_tnua_hazmana VARCHAR(5),
  moked_hazmana VARCHAR(6), teuda_hazmana NUMERIC(10), shura_hazmana NUMERIC(6), machlaka VARCHAR(10), machsan VARCHAR(10),
  machsan_menapek VARCHAR(10), parit VARCHAR(20), teur_parit VARCHAR(60), itur VARCHAR(10), atzva VARCHAR(10), itur_menapek VARCHAR(10),
  atzva_menapek VARCHAR(10), kod_kamut VARCHAR(5), kamut_klita NUMERIC(14,3), kamut_rashit NUMERIC(14,3), kamut_ariza NUMERIC(14,3),
  mdr NUMERIC(14,2), mchir NUMERIC(14,4), schum_mdr NUMERIC(14,2), schum_sofi NUMERIC(14,2), schum_sofi_sh NUMERIC(14,2),
  schum_aluyot NUMERIC(14,2), kod_tnua_t_m VARCHAR(5), moked_t_m VARCHAR(6), teuda_t_m NUMERIC(10), shura_t_m NUMERIC(6), peilut VARCHAR(5),
  address VARCHAR(60), mchiron VARCHAR(10), orech NUMERIC(14,3), gova NUMERIC(14,3), rohav NUMERIC(14,3), mishkal NUMERIC(14,3),
  kod_tnua_heshbonit VARCHAR(5), moked_heshbonit VARCHAR(6), teuda_heshbonit NUMERIC(10), shura_heshbonit NUMERIC(6), schum_sh NUMERIC(14,2),
  schum_hefresh NUMERIC(14,2), schum_hefresh_sh NUMERIC(14,2), shaar NUMERIC(14,4), stat VARCHAR(2), heshbon VARCHAR(15),
  kod_ashray VARCHAR(10), sw_log VARCHAR(2), sw_tupal VARCHAR(2));
CREATE TABLE IF NOT EXISTS ept01 (conc VARCHAR(3), hevra VARCHAR(2), kod_taktziv VARCHAR(15), teur VARCHAR(60), kod_kvutza VARCHAR(10),
  matzav VARCHAR(15), kod_taktziv_av VARCHAR(15), sw_mechira_hitzoni VARCHAR(2), tikrat_ashray NUMERIC(14,2), mchiron VARCHAR(10),
  PRIMARY KEY (conc, hevra, kod_taktziv));
CREATE TABLE IF NOT EXISTS ept011 (conc VARCHAR(3), hevra VARCHAR(2), kod_tachlifi VARCHAR(30), kod_taktziv VARCHAR(15),
  PRIMARY KEY (conc, hevra, kod_tachlifi));
CREATE TABLE IF NOT EXISTS ept07 (conc VARCHAR(3), hevra VARCHAR(2), shana VARCHAR(4), kod_taktziv VARCHAR(15), heshbon_taktziv VARCHAR(15),
  kod_tnua VARCHAR(5), sug_tnua VARCHAR(2), schum_mdr NUMERIC(14,2), stat VARCHAR(2));
CREATE TABLE IF NOT EXISTS ept14 (conc VARCHAR(3), hevra VARCHAR(2), machsan VARCHAR(10), kod_taktziv VARCHAR(15), tikrat_ashray NUMERIC(14,2),
  shitat_hyuv VARCHAR(10), PRIMARY KEY (conc, hevra, machsan, kod_taktziv));
CREATE TABLE IF NOT EXISTS ept76 (conc VARCHAR(3), hevra VARCHAR(2), shana VARCHAR(4), moked VARCHAR(6), teuda NUMERIC(10), d_erua DATETIME,
  t_erua DATETIME, heshbon VARCHAR(15), kod_kone VARCHAR(15), machsan VARCHAR(10), sw_tupal VARCHAR(2), intervene_manually NUMERIC(1),
  user_name VARCHAR(30), comment_1 VARCHAR(100), schum_knia NUMERIC(14,2), schum_hefresh NUMERIC(14,2), schum_shulam NUMERIC(14,2),
  odef NUMERIC(14,2), moked_makor VARCHAR(6), teuda_makor NUMERIC(10), sw_pitzul VARCHAR(2), PRIMARY KEY (conc, hevra, shana, moked, teuda));
CREATE TABLE IF NOT EXISTS ept77 (conc VARCHAR(3), hevra VARCHAR(2), shana VARCHAR(4), moked VARCHAR(6), teuda NUMERIC(10), shura NUMERIC(6),
  parit VARCHAR(20), teur_parit VARCHAR(60), kamut NUMERIC(14,3), mchir NUMERIC(14,4), stat VARCHAR(2),
  PRIMARY KEY (conc, hevra, shana, moked, teuda, shura));
CREATE TABLE IF NOT EXISTS ept761 (conc VARCHAR(3), hevra VARCHAR(2), shana VARCHAR(4), moked VARCHAR(6), teuda NUMERIC(10), shura NUMERIC(6),
  d_erua DATETIME, kod_takbul VARCHAR(20), schum NUMERIC(14,2), schum_sh NUMERIC(14,2), schum_first NUMERIC(14,2), mis_tashlumim NUMERIC(3),
  mis_shovar VARCHAR(20), d_erech DATETIME, mis_card VARCHAR(20), id_card VARCHAR(12), sw_credit VARCHAR(2), mis_ishur VARCHAR(20),
  d_tokef DATETIME, mezae_iska VARCHAR(60), bank VARCHAR(5), snif VARCHAR(5), heshbon_check VARCHAR(20), mis_check VARCHAR(20),
  moked_bitul VARCHAR(6), teuda_bitul NUMERIC(10), shura_bitul NUMERIC(6), shana_bitul VARCHAR(4),
  PRIMARY KEY (conc, hevra, shana, moked, teuda, shura));
CREATE TABLE IF NOT EXISTS est02 (conc VARCHAR(3), hevra VARCHAR(2), mchiron VARCHAR(10), igul_mchir NUMERIC(2), PRIMARY KEY (conc, hevra, mchiron));
CREATE TABLE IF NOT EXISTS est03 (conc VARCHAR(3), hevra VARCHAR(2), mchiron VARCHAR(10), d_tokef DATETIME, mchiron_basis VARCHAR(10),
  achuz_basis NUMERIC(6,2), PRIMARY KEY (conc, hevra, mchiron, d_tokef));
CREATE TABLE IF NOT EXISTS est04 (conc VARCHAR(3), hevra VARCHAR(2), mchiron VARCHAR(10), d_tokef DATETIME, parit VARCHAR(20), mchir NUMERIC(14,4),
  achuz_hanacha NUMERIC(6,2), mchiron_basis VARCHAR(10), achuz_basis NUMERIC(6,2), PRIMARY KEY (conc, hevra, mchiron, parit, d_tokef));
CREATE TABLE IF NOT EXISTS est153 (conc VARCHAR(3), hevra VARCHAR(2), machsan VARCHAR(10), kod_kvutza VARCHAR(10), mchiron VARCHAR(10),
  PRIMARY KEY (conc, hevra, machsan, kod_kvutza));
CREATE TABLE IF NOT EXISTS est731 (conc VARCHAR(3), hevra VARCHAR(2), sug_mivtza VARCHAR(5), teur VARCHAR(60), PRIMARY KEY (conc, hevra, sug_mivtza));
CREATE TABLE IF NOT EXISTS est732 (conc VARCHAR(3), hevra VARCHAR(2), sug_mivtza VARCHAR(5), kod_mivtza VARCHAR(10), teur VARCHAR(60),
  machsan VARCHAR(10), me_date DATETIME, ad_date DATETIME, schum_lezikuy NUMERIC(14,2), kod_kvutza VARCHAR(10), achuz_hanacha_glob NUMERIC(6,2),
  mchir_kavua NUMERIC(14,4), sw_betokef VARCHAR(2), PRIMARY KEY (conc, hevra, sug_mivtza, kod_mivtza));
CREATE TABLE IF NOT EXISTS est733 (conc VARCHAR(3), hevra VARCHAR(2), sug_mivtza VARCHAR(5), kod_mivtza VARCHAR(10), parit VARCHAR(20),
  kamut NUMERIC(14,3), parit_bonus VARCHAR(20), kamut_bonus NUMERIC(14,3), mchir_kavua NUMERIC(14,4), achuz_hanacha NUMERIC(6,2),
  PRIMARY KEY (conc, hevra, sug_mivtza, kod_mivtza, parit));
CREATE TABLE IF NOT EXISTS eyt09 (conc VARCHAR(3), hevra VARCHAR(2), machlaka VARCHAR(10), PRIMARY KEY (conc, hevra, machlaka));
CREATE TABLE IF NOT EXISTS eyt12 (conc VARCHAR(3), hevra VARCHAR(2), kod_oved VARCHAR(10), PRIMARY KEY (conc, hevra, kod_oved));

-- Functions that the program's SQL calls.
DELIMITER //
-- Hebrew text is stored in logical order here, so there is nothing to turn around.
CREATE OR REPLACE FUNCTION fixteur(st VARCHAR(250)) RETURNS VARCHAR(250) DETERMINISTIC RETURN st //
-- A date value as the program sends it ('DateFormat HH:mm:ss', DateFormat being yyyy-MM-dd).
CREATE OR REPLACE FUNCTION getdbdateformat(stTable VARCHAR(64), stColumn VARCHAR(64), stValue VARCHAR(40), stFormat VARCHAR(40))
  RETURNS DATETIME DETERMINISTIC RETURN STR_TO_DATE(stValue, '%Y-%m-%d %H:%i:%s') //
-- A yearly parameter: the ect02 value of the name, the most particular row first.
CREATE OR REPLACE FUNCTION ecz00_e_parm(stSystem VARCHAR(10), stConc VARCHAR(3), stHevra VARCHAR(2), stShana VARCHAR(4), stParm VARCHAR(40))
  RETURNS VARCHAR(250) READS SQL DATA
  RETURN (SELECT from_val FROM ect02 WHERE kod_parm = stParm AND conc IN (stConc, '0') AND hevra IN (stHevra, '0')
          AND shana IN (stShana, '0') ORDER BY conc DESC, hevra DESC, shana DESC, user_name DESC LIMIT 1) //
-- A budget movement's signed amount: a credit ('פז') lowers the sum, a debit raises it.
CREATE OR REPLACE FUNCTION ehz01(stSugTnua VARCHAR(2), dSchum DECIMAL(14,2)) RETURNS DECIMAL(14,2) DETERMINISTIC
  RETURN CASE WHEN stSugTnua = 'פז' THEN -dSchum ELSE dSchum END //
-- The description of a unit of measure.
CREATE OR REPLACE FUNCTION ect12z(stConc VARCHAR(3), stHevra VARCHAR(2), stKodKamut VARCHAR(5)) RETURNS VARCHAR(20) READS SQL DATA
  RETURN COALESCE((SELECT teur_kod_kamut FROM emv012 WHERE conc = stConc AND hevra = stHevra AND kod_kamut = stKodKamut LIMIT 1), stKodKamut) //
CREATE OR REPLACE FUNCTION trunc(dt DATETIME) RETURNS DATETIME DETERMINISTIC RETURN DATE(dt) //
DELIMITER ;

USE shopsz;
CREATE TABLE IF NOT EXISTS Ztbl (Cash DOUBLE DEFAULT 0, Credit DOUBLE DEFAULT 0, Cheque DOUBLE DEFAULT 0, Voucher DOUBLE DEFAULT 0,
  Hakafa DOUBLE DEFAULT 0, SachBitulim DOUBLE DEFAULT 0, SumAll DOUBLE DEFAULT 0, NumBitulim INT DEFAULT 0,
  SumIsraCard DOUBLE DEFAULT 0, SumVisaCal DOUBLE DEFAULT 0, SumDiners DOUBLE DEFAULT 0, SumAmericanExpress DOUBLE DEFAULT 0,
  SumJCB DOUBLE DEFAULT 0, SumLeumiCard DOUBLE DEFAULT 0, NumIsraCard INT DEFAULT 0, NumVisaCal INT DEFAULT 0, NumDiners INT DEFAULT 0,
  NumAmericanExpress INT DEFAULT 0, NumJCB INT DEFAULT 0, NumLeumiCard INT DEFAULT 0);
INSERT INTO Ztbl (Cash) SELECT 0 FROM dual WHERE NOT EXISTS (SELECT 1 FROM Ztbl);
CREATE TABLE IF NOT EXISTS DocZSerialTbl (Shana VARCHAR(4) PRIMARY KEY, DocZnumber INT, LastDate DATETIME);
-- Access's cvdate, which the Z report's numbering SQL calls: the text of DateTime.ToString() as
-- Mono writes it (month/day/year hours:minutes:seconds).
DELIMITER //
CREATE OR REPLACE FUNCTION cvdate(st VARCHAR(40)) RETURNS DATETIME DETERMINISTIC RETURN STR_TO_DATE(st, '%m/%d/%Y %H:%i:%s') //
DELIMITER ;
