-- 017_LordaTor: the ERP tables the article lookup reads and the branch's tbldp_config (the AC service's address).
DROP DATABASE IF EXISTS lordator;
CREATE DATABASE lordator;
USE lordator;

CREATE TABLE tblGpoArticulos (
  COD1_ART VARCHAR(30) NOT NULL PRIMARY KEY,
  COD_GPO VARCHAR(20)
);
CREATE TABLE tblCatArticulos (
  COD1_ART VARCHAR(30) NOT NULL PRIMARY KEY,
  DES1_ART VARCHAR(100)
);
CREATE TABLE tblUndCosPreArt (
  COD1_ART VARCHAR(30) NOT NULL,
  COD_UND VARCHAR(10) NOT NULL,
  EQV_UND DECIMAL(18,4) NOT NULL,
  PRIMARY KEY (COD1_ART, COD_UND)
);
CREATE TABLE tbldp_config (Cnx_WebService VARCHAR(255));

INSERT INTO tblGpoArticulos VALUES ('ART001', 'G1'), ('ART002', 'G1'), ('ART003', 'G2');
INSERT INTO tblCatArticulos VALUES ('ART001', 'TORNILLO 1/4'), ('ART002', 'TUERCA 1/4'), ('ART003', 'ARANDELA');
INSERT INTO tblUndCosPreArt VALUES ('ART001', 'PZA', 1), ('ART001', 'CJA', 100), ('ART002', 'PZA', 1), ('ART003', 'KG', 1);
INSERT INTO tbldp_config VALUES ('http://127.0.0.1:9001/WSAC/AC_Service.asmx');
