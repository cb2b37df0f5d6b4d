#!/bin/sh
# Builds the control, puts it in example/bin and serves example/ on http://127.0.0.1:8080/
# through fastcgi-mono-server4 behind nginx, both in the foreground. Stop with Ctrl+C.
set -e
cd "$(dirname "$0")/.."
dotnet build src/WebGrid.csproj -c Release -o example/bin
PORT="${PORT:-8080}"
RUN="$(mktemp -d)"
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN;
  fastcgi_temp_path $RUN;
  server {
    listen 127.0.0.1:$PORT;
    root $PWD/example;
    index Default.aspx;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
fastcgi-mono-server4 --applications=/:"$PWD/example" --socket=tcp:127.0.0.1:9000 --printlog &
MONO_PID=$!
trap 'kill $MONO_PID 2>/dev/null' EXIT INT TERM
nginx -c "$RUN/nginx.conf"
