#!/usr/bin/env bash
# bash run.sh       准备数据库、编译，在 http://localhost:8080/ 运行站点，直到停止 (Ctrl+C)
# bash run.sh test  在新建的数据库上运行站点和测试，然后停止所启动的服务
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=/tmp/evretix
sql() { runuser -u postgres -- psql -qtAX "$@"; }
pg_ctlcluster 15 main start 2>/dev/null || true
[ -n "$(sql -c "SELECT 1 FROM pg_roles WHERE rolname='evretix'")" ] || sql -c "CREATE ROLE evretix LOGIN PASSWORD 'evretix'"
[ "$1" != test ] || sql -c "DROP DATABASE IF EXISTS evretix WITH (FORCE)"
[ -n "$(sql -c "SELECT 1 FROM pg_database WHERE datname='evretix'")" ] || sql -c "CREATE DATABASE evretix OWNER evretix"
export PGPASSWORD=evretix
[ -n "$(psql -h localhost -U evretix -qtAX -c "SELECT to_regclass('et_app')" evretix)" ] ||
    psql -h localhost -U evretix -q -v ON_ERROR_STOP=1 -f src/App_Data/schema.sql evretix
dotnet build src/EvreTix.csproj -nologo -v q
mkdir -p $RUN
cat > $RUN/nginx.conf <<CONF
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/body;
  fastcgi_temp_path $RUN/fastcgi;
  server {
    listen 8080;
    location / {
      root $ROOT/src;
      index Default.aspx;
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:$ROOT/src/ /socket=tcp:127.0.0.1:9000 > $RUN/mono.log 2>&1 &
MONO=$!
trap 'nginx -c $RUN/nginx.conf -s stop; kill $MONO' EXIT
nginx -c $RUN/nginx.conf
for i in $(seq 120); do curl -sf -o /dev/null http://localhost:8080/Login.aspx && break; sleep 1; done
echo "http://localhost:8080/TemplateSetOfficial.aspx"
if [ "$1" = test ]; then
    dotnet test tests/EvreTix.Tests -nologo
else
    wait $MONO
fi
