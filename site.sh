#!/usr/bin/env bash
# Builds, starts and stops the blog on http://127.0.0.1:8080/ (nginx in front of
# mono-fastcgi-server4), and runs the tests against a started copy on a fresh database.
#   ./site.sh start   build, create src/App_Data/blog.db from schema.sql if missing, start
#   ./site.sh stop    stop the site
#   ./site.sh test    build, start a copy of src/ on a fresh database, run the tests, stop it
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN="$ROOT/.run"

build() {
  dotnet build "$ROOT/BelvaRen.slnx" -nologo -v q
}

start() {  # $1: the site's folder
  local site=$1
  stop
  mkdir -p "$RUN/tmp"
  [ -f "$site/App_Data/blog.db" ] || sqlite3 "$site/App_Data/blog.db" < "$site/App_Data/schema.sql"
  cat > "$RUN/nginx.conf" <<CONF
user root;
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 256; }
http {
  access_log off;
  client_max_body_size 20m;
  client_body_temp_path $RUN/tmp/body;
  fastcgi_temp_path $RUN/tmp/fastcgi;
  proxy_temp_path $RUN/tmp/proxy;
  uwsgi_temp_path $RUN/tmp/uwsgi;
  scgi_temp_path $RUN/tmp/scgi;
  include /etc/nginx/mime.types;
  server {
    listen 127.0.0.1:8080;
    root $site;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
  nohup fastcgi-mono-server4 /applications=/:"$site/" /socket=tcp:127.0.0.1:9000 \
    > "$RUN/mono.log" 2>&1 &
  echo $! > "$RUN/mono.pid"
  nginx -c "$RUN/nginx.conf"
  for _ in $(seq 1 120); do
    if curl -sf -o /dev/null -m 30 http://127.0.0.1:8080/rss; then
      echo "site started: http://127.0.0.1:8080/"
      return 0
    fi
    sleep 1
  done
  echo "site did not start; see $RUN/mono.log" >&2
  return 1
}

stop() {
  [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
  [ -f "$RUN/mono.pid" ] && kill "$(cat "$RUN/mono.pid")" 2>/dev/null || true
  rm -f "$RUN/nginx.pid" "$RUN/mono.pid"
  sleep 1
}

case "${1:-}" in
  start) build; start "$ROOT/src" ;;
  stop) stop ;;
  test)
    build
    rm -rf "$RUN/testsite"
    mkdir -p "$RUN"
    cp -r "$ROOT/src" "$RUN/testsite"
    rm -rf "$RUN/testsite/obj" "$RUN/testsite/App_Data/blog.db"
    start "$RUN/testsite"
    status=0
    dotnet test "$ROOT/tests/BelvaRen.Tests/BelvaRen.Tests.csproj" --no-build -nologo || status=$?
    stop
    exit $status ;;
  *) echo "usage: $0 start|stop|test" >&2; exit 2 ;;
esac
