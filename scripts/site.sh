#!/bin/bash
# Runs the site (004_ExpressApprovalWeb/src) on http://127.0.0.1:8080/: fastcgi-mono-server4 on a unix
# socket behind nginx, all state in run/. Usage: scripts/site.sh start|stop|status. Build before start.
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
SITE="$ROOT/004_ExpressApprovalWeb/src"
RUN="$ROOT/run"
PORT=8080
URL="http://127.0.0.1:$PORT/"
DB=expressapproval
export MONO_IOMAP=all

alive() { [ -f "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; }
code() { curl -s -o /dev/null -m 120 -w '%{http_code}' "$URL${1:-}" || true; }

prepare_db() {
  if ! pg_isready -q -h 127.0.0.1; then
    pg_ctlcluster 15 main start 2>/dev/null || service postgresql start
    for i in $(seq 30); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done
  fi
  local psql="runuser -u postgres -- psql"; [ "$(id -u)" = 0 ] || psql="sudo -u postgres psql"
  local have; have=$($psql -tAc "select 1 from pg_database where datname='$DB'")
  [ "$have" = 1 ] || "$ROOT/scripts/db.sh" "$DB"
}

start() {
  if alive "$RUN/fastcgi.pid" && alive "$RUN/nginx/nginx.pid"; then
    echo "site already running: $URL (HTTP $(code))"; return 0
  fi
  stop >/dev/null 2>&1 || true
  [ -f "$SITE/bin/ExpressApprovalWeb.dll" ] || echo "warning: $SITE/bin/ExpressApprovalWeb.dll missing (build first)" >&2
  prepare_db
  mkdir -p "$RUN/logs" "$RUN/nginx" "$SITE/App_Data/logs" "$SITE/App_Data/mail"
  local user=""; [ "$(id -u)" = 0 ] && user="user root;"
  sed -e "s|@RUN@|$RUN|g" -e "s|@SITE@|$SITE|g" -e "s|@PORT@|$PORT|g" -e "s|@USER@|$user|" \
    "$ROOT/scripts/nginx.conf.template" > "$RUN/nginx/nginx.conf"
  rm -f "$RUN/fastcgi.sock"
  RUN="$RUN" SITE="$SITE" setsid sh -c 'cd "$SITE"; echo $$ > "$RUN/fastcgi.pid"; exec fastcgi-mono-server4 \
    /applications=/:"$SITE" /socket=unix /filename="$RUN/fastcgi.sock" /logfile="$RUN/logs/fastcgi.log" \
    /loglevels=Standard' > "$RUN/logs/fastcgi.out" 2>&1 < /dev/null &
  for i in $(seq 60); do [ -S "$RUN/fastcgi.sock" ] && break; sleep 0.5; done
  chmod 666 "$RUN/fastcgi.sock" 2>/dev/null || true
  nginx -e "$RUN/logs/nginx-error.log" -p "$RUN/nginx/" -c "$RUN/nginx/nginx.conf"
  local c=000
  for i in $(seq 90); do
    c=$(code); case "$c" in 000|502|503|504) sleep 2;; *) break;; esac
  done
  case "$c" in 000|502|503|504) echo "site did not answer (HTTP $c); see $RUN/logs" >&2; return 1;; esac
  echo "site running: $URL (HTTP $c)"
}

stop() {
  if [ -f "$RUN/nginx/nginx.pid" ]; then
    local p; p=$(cat "$RUN/nginx/nginx.pid")
    kill -QUIT "$p" 2>/dev/null || true
    for i in $(seq 20); do kill -0 "$p" 2>/dev/null || break; sleep 0.25; done
    rm -f "$RUN/nginx/nginx.pid"
  fi
  if [ -f "$RUN/fastcgi.pid" ]; then
    local p; p=$(cat "$RUN/fastcgi.pid")
    kill "$p" 2>/dev/null || true
    for i in $(seq 20); do kill -0 "$p" 2>/dev/null || break; sleep 0.25; done
    kill -9 "$p" 2>/dev/null || true
    rm -f "$RUN/fastcgi.pid"
  fi
  rm -f "$RUN/fastcgi.sock"
  echo "site stopped"
}

status() {
  local f=stopped n=stopped
  alive "$RUN/fastcgi.pid" && f="running (pid $(cat "$RUN/fastcgi.pid"))"
  alive "$RUN/nginx/nginx.pid" && n="running (pid $(cat "$RUN/nginx/nginx.pid"))"
  echo "fastcgi-mono-server4: $f"; echo "nginx: $n"
  if [ "$f" != stopped ] && [ "$n" != stopped ]; then echo "$URL: HTTP $(code)"; else return 3; fi
}

case "$1" in
  start) start;; stop) stop;; status) status;;
  *) echo "usage: $0 start|stop|status" >&2; exit 2;;
esac
