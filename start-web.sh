#!/bin/bash
# Starts the admin web application at http://127.0.0.1:8080/ : MariaDB on 127.0.0.1:3307 (data in
# /tmp/einvoice-web/db, schema and seed loaded when new), fastcgi-mono-server4 on 127.0.0.1:9090 and nginx in front.
# --fresh stops what runs and starts again on a new database. Build first: dotnet build EInvoice.slnx
cd "$(dirname "$0")"
WEB="$PWD/src/EInvoice.Web"
RUN=/tmp/einvoice-web
if [ "$1" = "--fresh" ]; then
    [ -f $RUN/nginx.pid ] && kill "$(cat $RUN/nginx.pid)" 2>/dev/null
    pkill -f "fastcgi-mono-server4.exe.*einvoice-web" 2>/dev/null
    [ -f $RUN/db.pid ] && kill "$(cat $RUN/db.pid)" 2>/dev/null
    sleep 2
    rm -rf $RUN
fi
mkdir -p $RUN/tmp $RUN/mail
if [ ! -d $RUN/db ]; then
    mariadb-install-db --user=root --datadir=$RUN/db --auth-root-authentication-method=normal > $RUN/db-install.log 2>&1 || exit 1
    NEW=1
fi
if ! mariadb-admin --socket=$RUN/db.sock -uroot ping > /dev/null 2>&1; then
    mariadbd --user=root --datadir=$RUN/db --socket=$RUN/db.sock --port=3307 --bind-address=127.0.0.1 \
        --pid-file=$RUN/db.pid > $RUN/db.log 2>&1 &
    for i in $(seq 60); do mariadb-admin --socket=$RUN/db.sock -uroot ping > /dev/null 2>&1 && break; sleep 1; done
fi
if [ -n "$NEW" ]; then
    mariadb --socket=$RUN/db.sock -uroot -e "CREATE DATABASE einvoice; CREATE USER 'einvoice'@'127.0.0.1' IDENTIFIED BY 'einvoice'; GRANT ALL ON einvoice.* TO 'einvoice'@'127.0.0.1';" || exit 1
    mariadb --socket=$RUN/db.sock -uroot einvoice < "$WEB/App_Data/EInvoice.sql" || exit 1
fi
if ! pgrep -f "fastcgi-mono-server4.exe.*einvoice-web" > /dev/null; then
    MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:9090 \
        /logfile=$RUN/fastcgi.log /loglevels=Error > $RUN/fastcgi.out 2>&1 &
fi
cat > $RUN/nginx.conf <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $RUN/tmp; fastcgi_temp_path $RUN/tmp; proxy_temp_path $RUN/tmp;
    uwsgi_temp_path $RUN/tmp; scgi_temp_path $RUN/tmp;
    server {
        listen 127.0.0.1:8080;
        root $WEB;
        location / {
            fastcgi_pass 127.0.0.1:9090;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
if ! { [ -f $RUN/nginx.pid ] && kill -0 "$(cat $RUN/nginx.pid)" 2>/dev/null; }; then
    nginx -c $RUN/nginx.conf -p $RUN -e $RUN/nginx-error.log || exit 1
fi
for i in $(seq 90); do
    curl -s -o /dev/null -m 60 -w '%{http_code}' http://127.0.0.1:8080/Account/Login | grep -q 200 && { echo "Admin web application: http://127.0.0.1:8080/"; exit 0; }
    sleep 2
done
echo "The admin web application did not answer; see $RUN/*.log" >&2
exit 1
