-- Catalogues that the services-invoicing program searches through 019_PSFacturarServiciosBaseDatos
-- (DSN ps_facturarservicios).
DROP DATABASE IF EXISTS ps_facturarservicios;
CREATE DATABASE ps_facturarservicios;
USE ps_facturarservicios;
CREATE TABLE tblCatArticulos (COD1_ART VARCHAR(20) NOT NULL PRIMARY KEY, DES1_ART VARCHAR(60) NOT NULL, PRE1_ART DECIMAL(18,2) NOT NULL DEFAULT 0);
CREATE TABLE tblCatClientes (COD_CLI VARCHAR(10) NOT NULL PRIMARY KEY, NOM_CLI VARCHAR(60) NOT NULL, RFC_CLI VARCHAR(13) NOT NULL DEFAULT '');
INSERT INTO tblCatArticulos VALUES ('SRV01', 'Mantenimiento preventivo', 850.00), ('SRV02', 'Instalación de equipo', 1200.00), ('SRV03', 'Visita de diagnóstico', 350.00);
INSERT INTO tblCatClientes VALUES ('C001', 'Hotel Plaza', 'HPL010101AA1'), ('C002', 'Restaurante El Faro', 'REF020202BB2');
