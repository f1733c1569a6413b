#!/bin/bash
# Starts MariaDB, registers its ODBC driver under the name DBDao asks for, creates database
# jallatix with the schema and lets root sign in with the password that DBDao sends.
set -e
cd "$(dirname "$0")"
mysqladmin ping >/dev/null 2>&1 || service mariadb start
driver=$(dpkg -L odbc-mariadb | grep '/libmaodbc\.so$')
printf '[MySQL ODBC 5.1 Driver]\nDriver=%s\n' "$driver" | odbcinst -i -d -r
mysql -u root -e "CREATE DATABASE IF NOT EXISTS jallatix CHARACTER SET utf8mb4"
mysql -u root jallatix < schema.sql
mysql -u root -e "ALTER USER root@localhost IDENTIFIED VIA unix_socket OR mysql_native_password USING PASSWORD('<password>')"
