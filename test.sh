#!/bin/bash
# Builds everything, starts a test instance on a copy of Web/ with a fresh database on
# 127.0.0.1:$CMS_TEST_PORT (default 8180), runs the tests against it, and stops it.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
"$HERE/build.sh"
P="${CMS_TEST_PORT:-8180}"
T="$(mktemp -d /tmp/cms-test.XXXXXX)"
cp -r "$HERE/Web" "$T/Web"
rm -f "$T"/Web/App_Data/*.mdb "$T/Web/Admin/valid.txt"
export CMS_WEB="$T/Web" CMS_URL="http://127.0.0.1:$P/"
SKIP_BUILD=1 "$HERE/start.sh" $P "$T/Web" > "$T/site.log" 2>&1 &
SPID=$!
trap 'kill $SPID 2>/dev/null; wait $SPID 2>/dev/null; rm -rf "$T"' EXIT
for i in $(seq 120); do curl -sf -o /dev/null "http://127.0.0.1:$P/noRight.htm" && break; sleep 1; done
curl -s -o /dev/null "http://127.0.0.1:$P/Login.aspx" # the very first one only creates Admin/valid.txt: not side by side
dotnet test "$HERE/tests" -nologo "$@"
