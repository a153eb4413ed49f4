#!/bin/sh
# Builds every library into Web/Bin.
set -e
cd "$(dirname "$0")"
dotnet build CMS.slnx -nologo -v q "$@"
