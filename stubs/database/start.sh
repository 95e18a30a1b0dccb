#!/usr/bin/env bash
# Stand-in for the SQL Server that the library was written for: installs MariaDB from Debian's
# packages when it is missing, starts it and runs setup.sql. Runs as root, and again without harm.
set -eu
cd "$(dirname "$0")"
if ! command -v mariadbd >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
service mariadb start
mariadb < setup.sql
