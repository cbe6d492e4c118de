#!/usr/bin/env bash
# Serves the site under Mono: fastcgi-mono-server4 behind nginx, both on 127.0.0.1.
# Usage: bash start.sh [PORT] [SITE_DIR] [FASTCGI_PORT]   (defaults: 8080, src/, PORT+1)
# Runs until stopped (Ctrl+C or a signal), then stops both servers.
set -e
port=${1:-8080}
site=$(cd "${2:-$(dirname "$0")/src}" && pwd)
fcgi=${3:-$((port + 1))}
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/error.log;
daemon off;
events {}
http {
    access_log off;
    client_max_body_size 10m;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location / {
            fastcgi_pass 127.0.0.1:$fcgi;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:"$fcgi" &
nginx -c "$run/nginx.conf" &
echo "serving $site at http://127.0.0.1:$port/manage/Panoramic/PanoramicGuide.aspx"
wait -n
