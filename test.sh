#!/usr/bin/env bash
# Installs what is missing, builds both parts and runs every test.
set -euo pipefail
cd "$(dirname "$0")"
. ./env.sh
dotnet test LogDataViewer.slnx "$@"
