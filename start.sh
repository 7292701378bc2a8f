#!/bin/bash
# Hosts one site on 127.0.0.1:<port> with fastcgi-mono-server4 behind nginx (Debian's xsp4 does not
# start on Mono 6.8). Usage: bash start.sh <site folder> <port>
site=$(realpath "$1") port=$2 run=/tmp/site-$2 fastcgi=127.0.0.1:$(($2 + 1000))
mkdir -p $run
cat > $run/nginx.conf <<CONF
daemon off; pid $run/pid; error_log $run/error.log;
events {}
http {
  access_log off; client_body_temp_path $run/body; fastcgi_temp_path $run/fastcgi;
  server {
    listen 127.0.0.1:$port;
    location / {
      include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      root $site; fastcgi_pass $fastcgi;
    }
  }
}
CONF
MONO_IOMAP=all fastcgi-mono-server4 --applications=/:$site --socket=tcp:$fastcgi &
trap "kill $!" EXIT
nginx -c $run/nginx.conf
