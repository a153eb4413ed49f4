#!/bin/bash
# Builds, makes the database if it is missing, and serves WEB (default: ./Web) at
# http://127.0.0.1:PORT/ (default 8080) with nginx + fastcgi-mono-server4. Ctrl-C stops it.
# Usage: ./start.sh [port] [web root]
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
PORT="${1:-8080}"
WEB="$(cd "${2:-$HERE/Web}" && pwd)"
FCGI=$((PORT + 1000)); STOREPORT=$((PORT + 2000))
RUN="$(mktemp -d /tmp/cms-run.XXXXXX)"
chmod 755 "$RUN" # nginx workers (nobody when started as root) use its temp dirs
[ -n "$SKIP_BUILD" ] || "$HERE/build.sh"
[ "$WEB" = "$HERE/Web" ] || cp -r "$HERE/Web/Bin" "$WEB/" 2>/dev/null || true
python3 "$HERE/db/makedb.py" "$WEB" >/dev/null
mkdir -p "$WEB/App_Data"
[ -x "$HERE/stubs/store/make.sh" ] && "$HERE/stubs/store/make.sh" "$RUN/store" "http://127.0.0.1:$STOREPORT/"
echo "<appSettings><add key=\"TemplateStoreroom\" value=\"http://127.0.0.1:$STOREPORT/TemplateStoreroom.xml\" /></appSettings>" > "$WEB/App_Data/store.config"
sed -e "s#@ROOT@#$WEB#g" -e "s#@PORT@#$PORT#g" -e "s#@FCGI@#$FCGI#g" -e "s#@RUN@#$RUN#g" \
    -e "s#@STORE@#$RUN/store#g" -e "s#@STOREPORT@#$STOREPORT#g" "$HERE/conf/nginx.conf.in" > "$RUN/nginx.conf"
export MONO_IOMAP=all
fastcgi-mono-server4 --applications=/:"$WEB" --socket=tcp:127.0.0.1:$FCGI --printlog=false > "$RUN/fastcgi.log" 2>&1 &
FPID=$!
nginx -c "$RUN/nginx.conf" -p "$RUN" &
NPID=$!
stop() { set +e; kill $NPID $FPID 2>/dev/null; wait $NPID $FPID 2>/dev/null; rm -rf "$RUN"; }
trap 'stop; exit 0' INT TERM
trap stop EXIT
echo "Serving $WEB at http://127.0.0.1:$PORT/ (logs in $RUN); Ctrl-C stops."
wait $NPID
