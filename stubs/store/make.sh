#!/bin/sh
# Stand-in for the template store of the maker's update server, which cannot be reached here.
# Writes into OUTDIR the store list TemplateStoreroom.xml (links under BASEURL), the preview
# pictures and pages it names (the default template's small_img.jpg and demo.htm) and simple.zip,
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
cp "$HERE/../../Web/Template/default/demo.htm" "$OUT/default.htm"
for t in default simple; do cp "$HERE/../../Web/Template/default/small_img.jpg" "$OUT/$t.jpg"; done
sed "s#@BASE@#$BASE#g" "$HERE/TemplateStoreroom.xml.in" > "$OUT/TemplateStoreroom.xml"
