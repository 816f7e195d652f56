-- Sample data: the plainest data that lets every job of the program run.
-- The program's user is a MariaDB account too (the login fills the connection string with it).
CREATE USER IF NOT EXISTS 'kupai'@'localhost' IDENTIFIED BY '1234';
CREATE USER IF NOT EXISTS 'kupai'@'%' IDENTIFIED BY '1234';
GRANT ALL ON shops.* TO 'kupai'@'localhost', 'kupai'@'%';
GRANT ALL ON shopsz.* TO 'kupai'@'localhost', 'kupai'@'%';
