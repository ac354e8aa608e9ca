#!/bin/bash
# Installs MariaDB where it is missing, starts a server on this machine (127.0.0.1:${DB_PORT:-33061},
# data in ${DB_DIR:-/tmp/privoro-db}), creates the database ${DB_NAME:-privoro} and its user, and loads
# the SQL files into it.
set -e
cd "$(dirname "$0")"
PORT=${DB_PORT:-33061}
DIR=${DB_DIR:-/tmp/privoro-db}
NAME=${DB_NAME:-privoro}
if ! command -v mariadbd >/dev/null; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null || true
fi
if ! mariadb-admin --socket="$DIR/sock" ping >/dev/null 2>&1; then
    if [ ! -d "$DIR/mysql" ]; then
        mkdir -p "$DIR"
        mariadb-install-db --user=root --datadir="$DIR" --skip-test-db >/dev/null
    fi
    (mariadbd --user=root --datadir="$DIR" --socket="$DIR/sock" --port="$PORT" --bind-address=127.0.0.1 --pid-file="$DIR/pid" >"$DIR/server.log" 2>&1 &)
    for i in $(seq 1 60); do
        mariadb-admin --socket="$DIR/sock" ping >/dev/null 2>&1 && break
        sleep 0.5
    done
fi
mariadb --socket="$DIR/sock" -u root <<SQL
DROP DATABASE IF EXISTS $NAME;
CREATE DATABASE $NAME CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'privoro'@'localhost' IDENTIFIED BY 'privoro';
CREATE USER IF NOT EXISTS 'privoro'@'127.0.0.1' IDENTIFIED BY 'privoro';
GRANT ALL ON $NAME.* TO 'privoro'@'localhost';
GRANT ALL ON $NAME.* TO 'privoro'@'127.0.0.1';
SQL
for f in Tables/*.sql Procedures/*.sql Seed/*.sql; do
    if [ -f "$f" ]; then
        mariadb --socket="$DIR/sock" -u root "$NAME" < "$f" || { echo "Loading $f failed"; exit 1; }
    fi
done
echo "MariaDB ready on 127.0.0.1:$PORT (database $NAME)"
