-- Portal base of the income statements (Cédula C), the MySQL path of DadFixoCedC (envCedMYSQL, remCedCWeb):
-- run as MariaDB's root, `mysql < cedulac.sql` (again = start over). The program logs in as the user named after
-- the base, cedulac, with the password of configura.xml's passBancoWeb, on the server of servCedulac (both written
-- with the code's own Funcao.getEncript: 127.0.0.1 and "cedulac" in Folha/configura.xml).
-- Tables from the columns the code writes: CAMPOS_CEDULA holds, per institution, the column names of the
-- statement sheet and of the year's fixed data (FIXO_CEDC) joined with '|', with the fixed data's values;
-- CEDULA one row per employee, its sheet row joined with '|' in the order of CAMPO_CEDUL.

CREATE USER IF NOT EXISTS 'cedulac'@'localhost' IDENTIFIED BY 'cedulac';
CREATE USER IF NOT EXISTS 'cedulac'@'127.0.0.1' IDENTIFIED BY 'cedulac';
DROP DATABASE IF EXISTS cedulac;
CREATE DATABASE cedulac CHARACTER SET utf8mb4;
GRANT ALL PRIVILEGES ON cedulac.* TO 'cedulac'@'localhost';
GRANT ALL PRIVILEGES ON cedulac.* TO 'cedulac'@'127.0.0.1';
USE cedulac;

CREATE TABLE CAMPOS_CEDULA (CNPJ_INSTI VARCHAR(14) NOT NULL, CAMPO_CEDUL TEXT, CAMPO_DADFX TEXT, VALOR_DADFX TEXT);
CREATE TABLE CEDULA (CNPJ_INSTI VARCHAR(14) NOT NULL, CPF_SERVI VARCHAR(11) NOT NULL, CNPJ_RESPO VARCHAR(14) NOT NULL, VALOR_CEDUL TEXT,
  KEY CEDULA_CPF (CPF_SERVI), KEY CEDULA_RESPO (CNPJ_RESPO));
