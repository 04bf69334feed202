#!/usr/bin/env bash
# Serves the site on http://127.0.0.1:$PORT/ (8080 by default): nginx in front of fastcgi-mono-server4,
# both in the foreground with their files in a scratch folder. SITE names a built copy to serve
# instead of src/, which is built (incrementally) first.
# Ctrl-C stops both.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}
site=$(cd "${SITE:-$here/src}" && pwd)
[ -n "${SITE:-}" ] || dotnet build -nologo -v q "$here/src" >&2
scratch=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$scratch"' EXIT
cat > "$scratch/nginx.conf" <<CONF
daemon off;
pid $scratch/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  client_body_temp_path $scratch/body;
  fastcgi_temp_path $scratch/fastcgi;
  proxy_temp_path $scratch/proxy;
  scgi_temp_path $scratch/scgi;
  uwsgi_temp_path $scratch/uwsgi;
  server {
    listen 127.0.0.1:$port;
    root $site;
    index Default.aspx;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$((port + 1));
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -c "$scratch/nginx.conf" -p "$scratch" &
echo "The site is at http://127.0.0.1:$port/"
wait -n
