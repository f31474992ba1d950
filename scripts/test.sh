#!/usr/bin/env bash
# Builds, starts a throwaway PostgreSQL cluster and the site on loopback (scripts/start.sh), runs
# the tests against them, then stops both and drops the cluster.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
. scripts/db.sh
dotnet build DrameMex.sln -nologo -v q
scripts/start.sh stop
db_drop
trap 'scripts/start.sh stop; db_drop' EXIT
scripts/start.sh --no-build
dotnet test 001_DrameMex/src/Tests/DrameMex.Tests.csproj --no-build -nologo
