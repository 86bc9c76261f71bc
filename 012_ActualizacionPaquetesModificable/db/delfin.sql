-- The Delfin catalogue, Delfin.mdb beside the programs (Jet stand-in: DSN Delfin), and the
-- database of its first company (DSN Paquetes012). Company 2's DSN, Paquetes012Caida, points at a
-- port where no server answers.
DROP DATABASE IF EXISTS delfin;
CREATE DATABASE delfin;
USE delfin;
CREATE TABLE tblEmpresas (NUM_EMP INT PRIMARY KEY, NOM_EMP VARCHAR(60), MOTORDEDATOS INT, CONEXION VARCHAR(255));
INSERT INTO tblEmpresas VALUES (1, 'Restaurante Centro', 1, 'Paquetes012'), (2, 'Restaurante Playa', 1, 'Paquetes012Caida');

DROP DATABASE IF EXISTS paquetes012;
CREATE DATABASE paquetes012;
USE paquetes012;
CREATE TABLE tblAreasImpresion (COD_AIM VARCHAR(10) PRIMARY KEY, DES_AIM VARCHAR(40), TIPO INT);
CREATE TABLE tblEncPaquetes (COD1_PAQ VARCHAR(20) PRIMARY KEY, DES1_PAQ VARCHAR(60));
CREATE TABLE tblModificadores (COD_PAQ VARCHAR(20), COD_ART VARCHAR(20), TIPO_MOD INT, PRIMARY KEY (COD_PAQ, COD_ART));
CREATE TABLE tblRenPaquetes (COD1_PAQ VARCHAR(20), COD1_ART VARCHAR(20), MODIF_OPC INT DEFAULT 0, MODIF_INT INT DEFAULT 0,
  MODIF_LISTA INT DEFAULT 0, PRIMARY KEY (COD1_PAQ, COD1_ART));
INSERT INTO tblAreasImpresion VALUES ('COC', 'Cocina', 1), ('BAR', 'Barra', 1), ('CAJ', 'Caja', 0);
INSERT INTO tblEncPaquetes VALUES ('PAQ1', 'Desayuno completo'), ('PAQ2', 'Comida corrida'), ('PAQ3', 'Paquete sin modificadores');
INSERT INTO tblModificadores VALUES ('PAQ1', 'CAFE', 1), ('PAQ1', 'JUGO', 3), ('PAQ2', 'SOPA', 2), ('PAQ2', 'POSTRE', 1);
INSERT INTO tblRenPaquetes (COD1_PAQ, COD1_ART) VALUES ('PAQ1', 'CAFE'), ('PAQ1', 'JUGO'), ('PAQ1', 'PAN'),
  ('PAQ2', 'SOPA'), ('PAQ2', 'POSTRE'), ('PAQ3', 'REFRESCO');
