-- The hotel program's Access database (PSHotel.mdb) as a MariaDB database, reached by the Jet
-- stand-in through DSN PSHotel. Yes/No columns are BIT(1).
DROP DATABASE IF EXISTS pshotel;
CREATE DATABASE pshotel;
USE pshotel;
CREATE TABLE CATA (MODELO VARCHAR(20) PRIMARY KEY, NOMBRE VARCHAR(50), PRECIO DOUBLE);
CREATE TABLE CLIENTE (HABITACION INT PRIMARY KEY, NOMBRE VARCHAR(50), modo VARCHAR(5));
CREATE TABLE HABITA (HABITACION INT PRIMARY KEY, estado VARCHAR(5));
CREATE TABLE ESTADOS (ESTADO VARCHAR(5) PRIMARY KEY, DESCRIPCION VARCHAR(30), TeINTAC BIT(1));
CREATE TABLE MODOS (MODO VARCHAR(5) PRIMARY KEY, DESCRIPCION VARCHAR(30), EXTRAS BIT(1), DESAYUNO BIT(1), ALMUERZO BIT(1), CENA BIT(1));
CREATE TABLE CUENTA (ID INT AUTO_INCREMENT PRIMARY KEY, HABITACION INT, Turno INT, operador VARCHAR(2), ficha INT,
  Fecha DATE, hora VARCHAR(5), Iva DOUBLE, Descuento DOUBLE, modelo VARCHAR(20), nombre VARCHAR(30), Precio DOUBLE,
  NumeroTPV INT, tiket DOUBLE, cantidad DOUBLE, flag VARCHAR(1));
INSERT INTO CATA VALUES ('REST01', 'Consumo restaurante', 0), ('BAR01', 'Consumo bar', 0);
-- ExisteHabitacion looks the room number up as a catalogue MODELO: the rooms are catalogue entries too.
INSERT INTO CATA VALUES ('101', 'Habitacion 101', 0), ('102', 'Habitacion 102', 0), ('103', 'Habitacion 103', 0),
  ('104', 'Habitacion 104', 0), ('105', 'Habitacion 105', 0);
INSERT INTO ESTADOS VALUES ('OC', 'Ocupada', 1), ('BL', 'Bloqueada', 0);
INSERT INTO MODOS VALUES ('TI', 'Todo incluido', 1, 1, 1, 1), ('SA', 'Solo alojamiento', 0, 0, 0, 0);
INSERT INTO HABITA VALUES (101, 'OC'), (102, 'OC'), (103, 'BL'), (104, 'OC'), (105, 'OC');
INSERT INTO CLIENTE VALUES (101, 'Ana Torres', 'TI'), (103, 'Luis Rey', 'TI'), (104, 'Eva Sol', 'SA'), (105, 'Juan Paz', '');
