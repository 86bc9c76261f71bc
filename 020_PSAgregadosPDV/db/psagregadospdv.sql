-- A database for the 020 helpers' jobs (DSN PSAgregadosPDV): the stores listed by LlenaCombo.
DROP DATABASE IF EXISTS psagregadospdv;
CREATE DATABASE psagregadospdv;
USE psagregadospdv;
CREATE TABLE tblComercios (NUM_EMP INT PRIMARY KEY, NOM_COM VARCHAR(60));
INSERT INTO tblComercios VALUES (1, 'Sucursal Centro'), (2, 'Sucursal Norte');
