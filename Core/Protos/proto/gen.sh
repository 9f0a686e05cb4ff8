#!/bin/bash
# Generates C# from these .proto schemas with the protoc shipped in the Grpc.Tools NuGet package, then removes
# (strip_existing.py) the types that Core/Protos and the rest of the project already hold.
#
# Usage: gen.sh <output-folder>
# protoc is taken from Grpc.Tools in this machine's NuGet package cache (tools/linux_x64 or tools/linux_arm64
# by `uname -m`): version $GRPC_TOOLS_VERSION if set, else the newest there; restore Grpc.Tools (2.85.0) first.
set -euo pipefail

if [ $# -ne 1 ] || [ -z "$1" ]; then
  echo "usage: $0 <output-folder>" >&2
  exit 2
fi
OUT=$(realpath -m -- "$1")
HERE=$(cd "$(dirname "$0")" && pwd)

case "$(uname -m)" in
  x86_64 | amd64) ARCH=linux_x64 ;;
  aarch64 | arm64) ARCH=linux_arm64 ;;
  *) echo "gen.sh: Grpc.Tools ships no Linux protoc for $(uname -m)" >&2; exit 1 ;;
esac

# NuGet package cache of this machine (NUGET_PACKAGES if set, else what dotnet reports)
PKGS=${NUGET_PACKAGES:-}
if [ -z "$PKGS" ]; then
  command -v dotnet >/dev/null || { echo "gen.sh: set NUGET_PACKAGES or install the dotnet SDK" >&2; exit 1; }
  PKGS=$(dotnet nuget locals global-packages --list | sed -n 's/^global-packages: *//p')
fi
PKGS=${PKGS%/}
if [ -n "${GRPC_TOOLS_VERSION:-}" ]; then
  GRPC_TOOLS=$PKGS/grpc.tools/$GRPC_TOOLS_VERSION
else
  GRPC_TOOLS=$(find "$PKGS/grpc.tools" -mindepth 1 -maxdepth 1 -type d 2>/dev/null | sort -V | tail -1 || true)
fi
PROTOC=$GRPC_TOOLS/tools/$ARCH/protoc
INC=$GRPC_TOOLS/build/native/include
if [ -z "$GRPC_TOOLS" ] || [ ! -f "$PROTOC" ]; then
  echo "gen.sh: no protoc at $PKGS/grpc.tools/<version>/tools/$ARCH; restore the Grpc.Tools package first" >&2
  exit 1
fi
[ -x "$PROTOC" ] || chmod u+x "$PROTOC"
echo "protoc: $PROTOC ($("$PROTOC" --version))"

# never wipe a folder that is neither empty nor an earlier output of this script
if [ -d "$OUT" ] && [ -n "$(ls -A "$OUT")" ] && [ ! -d "$OUT/dsg004" ]; then
  echo "gen.sh: $OUT is not empty and not an earlier output of gen.sh" >&2
  exit 1
fi
rm -rf "$OUT"
mkdir -p "$OUT/dsg004" "$OUT/dsg010"

cd "$HERE"
# GarviZa group (+ the app messages used only by GarviZa); project_target.proto is import-only (exists in Core/Protos)
"$PROTOC" -I. -I"$INC" --csharp_out="$OUT" default.proto util_types.proto \
  SimplifierManager/io.proto SimplifierManager/blocks.proto SimplifierManager/blocks_ext.proto \
  SimplifierManager/app_diagnostic.proto SimplifierManager/project_dto.proto \
  SimplifierManager/node_dto.proto SimplifierManager/logic.proto app/garviza_app.proto \
  TestJigRunner/radio_proto_pkt.proto C3/c3_result.proto MbdFile/mbd_file.proto C2/compiler_result.proto
# the two pg_dsg files share package "dsg" and message names -> separate runs
"$PROTOC" -I. -I"$INC" --csharp_out="$OUT/dsg004" pg_dsg.proto
"$PROTOC" -I. -I"$INC" --csharp_out="$OUT/dsg010" Protos/pg_dsg.proto
python3 strip_existing.py "$OUT"
