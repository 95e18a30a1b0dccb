-- Stand-in for the SQL Server database: the `dal` database and its login. The tables come from
-- the NHibernate mappings (hbm2ddl.auto = update).
CREATE DATABASE IF NOT EXISTS dal CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'dal'@'localhost' IDENTIFIED BY 'dal';
GRANT ALL PRIVILEGES ON dal.* TO 'dal'@'localhost';
