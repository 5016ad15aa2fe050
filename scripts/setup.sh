#!/bin/bash
# Installs the Debian packages that the build, the tests and the site need, only when missing.
set -e
need=()
for p in mono-complete mono-fastcgi-server4 nginx-light postgresql-15 libjs-jquery; do
  dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
  SUDO=; [ "$(id -u)" = 0 ] || SUDO=sudo
  $SUDO apt-get update -q
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -q "${need[@]}"
fi
