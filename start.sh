#!/usr/bin/env bash
# Starts the site on 127.0.0.1: the SQL Server and Taobao stand-ins, fastcgi-mono-server4 and nginx in front of it.
# Builds first when the site's bin/ is missing. Settings (environment): PORT (8080), FCGI_PORT (9000),
# SQL_PORT (1433), TAOBAO_PORT (8091), SITE_ROOT (002_bratalin/src), DATA_DIR (.data). Stops all of them on Ctrl-C / TERM.
set -euo pipefail
top=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
SQL_PORT=${SQL_PORT:-1433}
TAOBAO_PORT=${TAOBAO_PORT:-8091}
SITE_ROOT=$(cd "${SITE_ROOT:-$top/002_bratalin/src}" && pwd)
DATA_DIR=${DATA_DIR:-$top/.data}
mkdir -p "$DATA_DIR"
DATA_DIR=$(cd "$DATA_DIR" && pwd)

if [ ! -f "$top/002_bratalin/src/bin/bratalin.dll" ] || [ ! -f "$top/stubs/SqlServer/bin/SqlServer.dll" ] \
   || [ ! -f "$top/stubs/Taobao/bin/Taobao.dll" ]; then
  dotnet build "$top/Backend.slnx" -nologo -v q
fi

pids=()
stop() { kill "${pids[@]}" 2>/dev/null || true; wait 2>/dev/null || true; }
trap stop EXIT
trap 'exit 0' INT TERM

dotnet "$top/stubs/SqlServer/bin/SqlServer.dll" --port "$SQL_PORT" --data "$DATA_DIR" --schema "$top/002_bratalin/src/App_Data/schema.sql" &
pids+=($!)

dotnet "$top/stubs/Taobao/bin/Taobao.dll" --port "$TAOBAO_PORT" &
pids+=($!)

MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$SITE_ROOT" /socket=tcp:127.0.0.1:"$FCGI_PORT" /printlog=false &
pids+=($!)

mkdir -p "$DATA_DIR/nginx"
cat > "$DATA_DIR/nginx/nginx.conf" <<CONF
worker_processes 1;
error_log $DATA_DIR/nginx/error.log;
pid $DATA_DIR/nginx/nginx.pid;
events { worker_connections 64; }
http {
  access_log off;
  client_max_body_size 8m;
  client_body_temp_path $DATA_DIR/nginx/body;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE_ROOT;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
nginx -c "$DATA_DIR/nginx/nginx.conf" -p "$DATA_DIR/nginx" -g 'daemon off;' &
pids+=($!)

echo "site: http://127.0.0.1:$PORT/"
wait -n "${pids[@]}"
