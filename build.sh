#!/bin/sh
# Builds every library into Web/Bin, and puts the rich-text editor (pell, from the npm registry)
# that LoadWebEdit starts into Web/js/pell.
set -e
cd "$(dirname "$0")"
dotnet build CMS.slnx -nologo -v q "$@"
[ -f Web/js/pell/dist/pell.min.js ] && exit 0 # fetched by an earlier build
mkdir -p Web/js/pell && cd Web/js/pell
f="$(npm pack -s pell@1.0.6)"
tar xzf "$f" --strip-components=1 package/LICENSE.md package/dist/pell.min.js package/dist/pell.min.css
rm "$f"
