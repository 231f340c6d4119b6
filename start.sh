#!/bin/bash
# Starts the site on http://127.0.0.1:8080/ (nginx in front of mono-fastcgi-server4); "./start.sh stop" stops it.
cd "$(dirname "$0")"
RUN=/tmp/ipo-rejection-report
SRC=$PWD/src
if [ -f $RUN/nginx.pid ]; then
  nginx -c $RUN/nginx.conf -s stop 2>/dev/null
  kill $(cat $RUN/mono.pid) 2>/dev/null
  rm -f $RUN/nginx.pid
fi
[ "$1" = stop ] && exit 0
set -e
mkdir -p $RUN
dotnet build src -v q -nologo
[ -f src/App_Data/ipo.db ] || sqlite3 src/App_Data/ipo.db < src/App_Data/ipo.sql
cat > $RUN/nginx.conf <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN;
  server {
    listen 127.0.0.1:8080;
    root $SRC;
    location / {
      index frmRejectionReport.aspx;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:$SRC /socket=tcp:127.0.0.1:9000 > $RUN/mono.log 2>&1 &
echo $! > $RUN/mono.pid
nginx -c $RUN/nginx.conf
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/frmRejectionReport.aspx && exit 0; sleep 1; done
echo "The site did not answer; see $RUN/mono.log" >&2; exit 1
