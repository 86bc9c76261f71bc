-- A table for the data combo (AxComboDatos) and the list combo (AxComboLista): a code and a description a row.
DROP DATABASE IF EXISTS axzenvetia;
CREATE DATABASE axzenvetia;
USE axzenvetia;
CREATE TABLE formaspago (
  codigo VARCHAR(5) NOT NULL PRIMARY KEY,
  descripcion VARCHAR(60) NOT NULL
);
INSERT INTO formaspago VALUES ('01', 'EFECTIVO'), ('02', 'TARJETA DE CREDITO'), ('03', 'TARJETA DE DEBITO'), ('04', 'CHEQUE'),
  ('05', 'VALES DE DESPENSA');
