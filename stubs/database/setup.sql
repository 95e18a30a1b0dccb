-- Stand-in for the SQL Server database: the `dal` database and its login. The tables come from
-- the NHibernate mappings (hbm2ddl.auto = update).
CREATE DATABASE IF NOT EXISTS dal CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'dal'@'localhost' IDENTIFIED BY 'dal';
GRANT ALL PRIVILEGES ON dal.* TO 'dal'@'localhost';

-- Plain stand-in for the billing procedure that GenericDAL.ExecutarProcedure calls, with the same
-- parameters: its outputs are computed from its inputs (code 0 and a message naming the company id
-- and the sale date). The real procedure and its billing rules live in the SQL Server that can't
-- be had here.
CREATE OR REPLACE PROCEDURE dal.prcFaturamento(IN prmIdEmpresa BIGINT, IN prmIdLocalDestino INT,
    IN prmIdTipoFaturamento INT, IN prmIdUsuarioCadastro INT, IN prmDataVenda DATE,
    OUT codmsg INT, OUT msg VARCHAR(256))
  SET codmsg = 0,
      msg = CONCAT('Faturamento da empresa ', prmIdEmpresa, ' em ', DATE_FORMAT(prmDataVenda, '%d/%m/%Y'));
