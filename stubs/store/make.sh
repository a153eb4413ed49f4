#!/bin/sh
# Stand-in for the template store of the maker's update server, which cannot be reached here.
# Writes into OUTDIR the store list TemplateStoreroom.xml (links under BASEURL) and simple.zip,
# made from the folder simple/ plus the language folders of Web/Template/default, so that the
# downloaded template can also be used. start.sh calls it and serves OUTDIR on port PORT+2000.
# Usage: make.sh OUTDIR BASEURL
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
OUT="$1"; BASE="$2"
T="$(mktemp -d)"
mkdir -p "$OUT"
cp -r "$HERE/../../Web/Template/default/." "$T/" 2>/dev/null || true
cp -r "$HERE/simple/." "$T/"
rm -f "$OUT/simple.zip"
(cd "$T" && zip -qr "$OUT/simple.zip" .)
rm -rf "$T"
cp "$HERE/simple/demo.htm" "$OUT/simple.htm"
sed "s#@BASE@#$BASE#g" "$HERE/TemplateStoreroom.xml.in" > "$OUT/TemplateStoreroom.xml"
