#!/usr/bin/env bash
# Installs and starts what the build, the tests and the program need: Mono, Xvfb, MariaDB over
# ODBC with the schema and the sample data, and CUPS with a PDF printer as the default printer.
set -e
cd "$(dirname "$0")/.."
export DEBIAN_FRONTEND=noninteractive
pkgs="mono-complete xvfb xauth mariadb-server mariadb-client unixodbc odbc-mariadb cups cups-client cups-bsd printer-driver-cups-pdf gcc libc6-dev unixodbc-dev xdotool imagemagick poppler-utils fonts-dejavu-core"
need=""
for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
  apt-get update -q
  apt-get install -y -q --no-install-recommends $need
fi

# The ODBC driver's wide-string lengths, mended for Mono (stubs/odbcwchar.c)
gcc -shared -fPIC -O2 -o /usr/local/lib/libshopsodbc.so stubs/odbcwchar.c -Wl,--no-as-needed -lodbc -ldl
grep -q libshopsodbc /etc/mono/config || sed -i 's|^<configuration>|<configuration>\n\t<dllmap dll="libodbc.so.2" target="/usr/local/lib/libshopsodbc.so"/>|' /etc/mono/config

# MariaDB
install -m 644 db/mariadb.cnf /etc/mysql/mariadb.conf.d/99-shops.cnf
if ! mysqladmin ping --silent 2>/dev/null; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (service mariadb start || (mysqld_safe >/dev/null 2>&1 &)) >/dev/null 2>&1 || true
  for i in $(seq 60); do mysqladmin ping --silent 2>/dev/null && break; sleep 1; done
fi
mysql -e "SELECT @@lower_case_table_names" -N | grep -q 1 || { echo "MariaDB must run with lower_case_table_names=1"; exit 1; }
mysql < db/schema.sql
mysql shops < db/data.sql

# CUPS, with the PDF printer as the default
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
  (service cups start || (cupsd >/dev/null 2>&1)) >/dev/null 2>&1 || true
  for i in $(seq 30); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 1; done
fi
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null || lpadmin -p PDF -E -v cups-pdf:/ -m everywhere 2>/dev/null || lpadmin -p PDF -E -v cups-pdf:/
lpadmin -d PDF
