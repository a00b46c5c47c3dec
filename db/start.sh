#!/bin/bash
# Starts the suite's MariaDB on 127.0.0.1:3306 (no systemd), data in .run/mariadb,
# creates the database and its user, and loads db/schema.sql and db/seed.sql once
# (schema.sql also makes database dbo: views for the code's dbo.<table> names).
# Usage: db/start.sh [--reload]   (--reload drops and loads the schema again)
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
RUN="$ROOT/.run"
DATA="$RUN/mariadb"
SOCK="$RUN/mysqld.sock"
DB=hrdb; DBUSER=hr; DBPWD=hr123
mkdir -p "$RUN"
if [ ! -d "$DATA/mysql" ]; then
  mariadb-install-db --user=root --datadir="$DATA" --auth-root-authentication-method=normal >"$RUN/install.log" 2>&1
fi
if ! mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
  (mariadbd --user=root --datadir="$DATA" --socket="$SOCK" --port=3306 --bind-address=127.0.0.1 \
     --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --lower-case-table-names=1 \
     --sql-mode=MSSQL,NO_ENGINE_SUBSTITUTION --pid-file="$RUN/mysqld.pid" >"$RUN/mysqld.log" 2>&1 &)
  for i in $(seq 1 60); do mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break; sleep 1; done
fi
SQL="mariadb --socket=$SOCK -uroot"
if [ "$1" = "--reload" ]; then $SQL -e "DROP DATABASE IF EXISTS $DB"; fi
if ! $SQL -e "USE $DB" >/dev/null 2>&1; then
  $SQL -e "CREATE DATABASE $DB CHARACTER SET utf8mb4; CREATE USER IF NOT EXISTS '$DBUSER'@'127.0.0.1' IDENTIFIED BY '$DBPWD'; CREATE USER IF NOT EXISTS '$DBUSER'@'localhost' IDENTIFIED BY '$DBPWD'; GRANT ALL ON $DB.* TO '$DBUSER'@'127.0.0.1'; GRANT ALL ON $DB.* TO '$DBUSER'@'localhost'; GRANT ALL ON dbo.* TO '$DBUSER'@'127.0.0.1'; GRANT ALL ON dbo.* TO '$DBUSER'@'localhost'; FLUSH PRIVILEGES;"
  for f in "$ROOT"/db/schema.sql "$ROOT"/db/seed.sql; do
    [ -f "$f" ] && $SQL --default-character-set=utf8mb4 $DB < "$f"
  done
fi
echo "MariaDB up: Server=127.0.0.1;Port=3306;Database=$DB;Uid=$DBUSER"
