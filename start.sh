#!/usr/bin/env bash
# Installs what is missing, builds the viewer and starts it under Mono.
set -euo pipefail
cd "$(dirname "$0")"
. ./env.sh
dotnet build LogDataViewerLB452/LogDataViewerLB452.csproj
mono LogDataViewerLB452/bin/Debug/net48/LogDataViewerLB452.exe "$@"
