#!/usr/bin/env bash
# Builds the site, creates its SQLite database from the schema when absent, and serves it on
# http://127.0.0.1:$PORT/ (default 8080) with nginx in front of fastcgi-mono-server4. EVRETIX_DB names the database file.
set -e
cd "$(dirname "$0")"
root=$PWD/src/EvreTix/WebSite
export EVRETIX_DB=${EVRETIX_DB:-$root/App_Data/EvreTix.db}
dotnet build src/EvreTix.csproj -nologo -v q
[ -f "$EVRETIX_DB" ] || sqlite3 "$EVRETIX_DB" < "$root/App_Data/schema.sql"
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
user root;
pid $run/nginx.pid;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:${PORT:-8080};
    root $root;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass unix:$run/fcgi.sock;
    }
  }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap exit TERM INT
fastcgi-mono-server4 /applications=/:"$root" /socket=unix:"$run/fcgi.sock" &
nginx -p "$run" -c "$run/nginx.conf" -e stderr &
echo "serving http://127.0.0.1:${PORT:-8080}/"
wait
