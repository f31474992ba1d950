#!/usr/bin/env bash
# Builds, starts a throwaway PostgreSQL cluster on loopback, runs the tests against it, stops it.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
. scripts/db.sh
dotnet build DrameMex.sln -nologo -v q
db_drop
db_start
trap db_drop EXIT
dotnet test 001_DrameMex/src/Tests/DrameMex.Tests.csproj --no-build -nologo
