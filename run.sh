#!/usr/bin/env bash
# consultaonline: "bash run.sh test" installs what is missing, creates the database, builds and runs the tests;
# "bash run.sh start" does the same setup and serves the site on http://127.0.0.1:8080/consultaonline.aspx.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
site=$root/src/programas/net

setup() {
	missing=""
	for package in mono-devel mono-fastcgi-server4 nginx postgresql; do
		dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
	done
	if [ -n "$missing" ]; then
		apt-get update -qq
		DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
	fi
	# a server killed with the machine can leave its socket lock behind, naming a PID still in the process table
	su postgres -c "pg_isready -q" || rm -f /var/run/postgresql/.s.PGSQL.5432.lock
	service postgresql start >/dev/null
	until su postgres -c "pg_isready -q"; do sleep 1; done
	su postgres -c "psql -q" <<'SQL'
SELECT 'CREATE ROLE consultaonline LOGIN PASSWORD ''consultaonline''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'consultaonline')\gexec
SELECT 'CREATE DATABASE consultaonline OWNER consultaonline' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'consultaonline')\gexec
SQL
	PGPASSWORD=consultaonline psql -q -h 127.0.0.1 -U consultaonline -d consultaonline -f src/programas/schema.sql
}

case "${1:-}" in
test)
	setup
	dotnet test tests
	;;
start)
	setup
	dotnet build src/programas/net -v q -nologo
	pkill -f fastcgi-mono-server4 || true
	pkill -f "nginx -c /tmp/consultaonline-nginx.conf" && sleep 1
	nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 >/tmp/consultaonline-mono.log 2>&1 &
	cat >/tmp/consultaonline-nginx.conf <<CONF
pid /tmp/consultaonline-nginx.pid;
error_log /tmp/consultaonline-nginx.log;
events {}
http {
	access_log off;
	server {
		listen 127.0.0.1:8080;
		root $site;
		location = /gxgral.js { default_type text/javascript; alias $root/stubs/gxgral.js; }
		location / {
			fastcgi_pass 127.0.0.1:9000;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		}
	}
}
CONF
	nginx -c /tmp/consultaonline-nginx.conf
	echo "consultaonline: http://127.0.0.1:8080/consultaonline.aspx"
	;;
*)
	echo "usage: bash run.sh test | start" >&2
	exit 2
	;;
esac
