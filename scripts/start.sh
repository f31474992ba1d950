#!/usr/bin/env bash
# Starts the site: PostgreSQL on loopback, fastcgi-mono-server4 and nginx on 127.0.0.1:$DRAME_PORT
# (8088 by default), the schema (built by the site at its first request) and the seed.
# `scripts/start.sh stop` stops all three.
set -euo pipefail
cd "$(dirname "$0")/.."
ROOT=$(pwd)
. scripts/db.sh
DRAME_PORT=${DRAME_PORT:-8088}
DRAME_FCGI_PORT=${DRAME_FCGI_PORT:-9088}
SITE=$ROOT/002_AspNetGenWise/src
RUN=$DRAME_RUN/web
export MONO_IOMAP=all

site_stop() {
  [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
  [ -f "$RUN/fcgi.pid" ] && kill "$(cat "$RUN/fcgi.pid")" 2>/dev/null || true
  rm -f "$RUN/nginx.pid" "$RUN/fcgi.pid"
}

if [ "${1:-}" = stop ]; then site_stop; db_stop; exit 0; fi

[ "${1:-}" = --no-build ] || dotnet build DrameMex.sln -nologo -v q
site_stop
db_start
mkdir -p "$RUN"
cat > "$RUN/nginx.conf" <<CONF
daemon on; pid $RUN/nginx.pid; error_log $RUN/error.log; events {}
http { access_log off;
  client_body_temp_path $RUN; fastcgi_temp_path $RUN; proxy_temp_path $RUN; uwsgi_temp_path $RUN; scgi_temp_path $RUN;
  server { listen 127.0.0.1:$DRAME_PORT; root $SITE;
    location / { include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO "";
                 fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
                 fastcgi_pass 127.0.0.1:$DRAME_FCGI_PORT; } } }
CONF
(cd "$SITE" && exec setsid fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$DRAME_FCGI_PORT \
   >"$RUN/fcgi.log" 2>&1 < /dev/null) &
echo $! > "$RUN/fcgi.pid"
nginx -c "$RUN/nginx.conf"
# The first request starts the application, which builds the schema; then the seed goes in.
for i in $(seq 1 120); do
  curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$DRAME_PORT/Pages/Login.aspx" | grep -q 200 && break
  sleep 1
done
db_psql -d drame -f "$SITE/App_Data/seed.sql" >/dev/null
echo "Site: http://127.0.0.1:$DRAME_PORT/ (stop: scripts/start.sh stop)"
