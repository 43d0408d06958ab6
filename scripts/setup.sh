#!/usr/bin/env bash
# Installs what is missing, starts MariaDB on localhost and creates the databases superticker
# (the program's) and superticker_test (the tests') with the user Updater. Safe to run again.
set -euo pipefail
cd "$(dirname "$0")/.."

packages="mono-devel libmono-system-windows-forms4.0-cil libgdiplus xvfb xauth mariadb-server python3"
missing=$(for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

if ! mysqladmin ping >/dev/null 2>&1; then
    service mariadb start
fi

for db in superticker superticker_test; do
    mysql -e "CREATE DATABASE IF NOT EXISTS $db CHARACTER SET utf8mb4"
    mysql "$db" < src/schema.sql
    mysql "$db" < stubs/stubs.sql
done
mysql -e "CREATE USER IF NOT EXISTS 'Updater'@'localhost' IDENTIFIED BY 'updater-pass';
GRANT ALL ON superticker.* TO 'Updater'@'localhost';
GRANT ALL ON superticker_test.* TO 'Updater'@'localhost';"
