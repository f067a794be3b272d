#!/bin/sh
# zalsadex 시작: 빌드하고, 로그인/VPN 서버 대역(stubs/server)을 띄운 뒤 클라이언트를 mono로 실행한다.
# 화면이 없으면 Xvfb 안에서 실행한다. iexplore 대역(stubs/bin)을 PATH에 둔다.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/src" -v q -nologo
dotnet build "$root/stubs/server" -v q -nologo
mono "$root/stubs/server/bin/Debug/net48/server.exe" &
server=$!
trap 'kill $server' EXIT
cd "$root/src/bin/Debug/net48"
export PATH="$root/stubs/bin:$PATH" MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then mono zalsadex.exe; else xvfb-run -a mono zalsadex.exe; fi
