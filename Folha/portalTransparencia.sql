-- The transparency portal's MySQL database, which Relatórios > Portal da Transparência fills (portTranspPDF, for the
-- institutions whose portal reads MySQL) and whose months the removal (popRemPorTrans) deletes: table contracheque,
-- one row per bond of the month. The program reaches it with the settings PorTrans_Serv (server), PorTrans_NomBD
-- (database, also the user) and PorTrans_Pass (password), from CONF_EXTRAS (from configura.xml when started with
-- PORTAL_TRANSP). Run it in MySQL/MariaDB as root: mysql < portalTransparencia.sql
CREATE DATABASE IF NOT EXISTS transparencia CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'transparencia'@'localhost' IDENTIFIED BY 'transparencia';
CREATE USER IF NOT EXISTS 'transparencia'@'127.0.0.1' IDENTIFIED BY 'transparencia';
GRANT ALL PRIVILEGES ON transparencia.* TO 'transparencia'@'localhost';
GRANT ALL PRIVILEGES ON transparencia.* TO 'transparencia'@'127.0.0.1';
CREATE TABLE IF NOT EXISTS transparencia.contracheque (
  competencia VARCHAR(7) NOT NULL,
  nome VARCHAR(100),
  cpf VARCHAR(14),
  cargo VARCHAR(100),
  lotacao VARCHAR(100),
  vantagens DECIMAL(15, 2),
  descontos DECIMAL(15, 2),
  liquido DECIMAL(15, 2),
  INDEX (competencia)
);
