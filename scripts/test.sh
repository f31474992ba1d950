#!/usr/bin/env bash
# Builds, starts a throwaway PostgreSQL cluster (in run/test, or DRAME_RUN) and the site on loopback
# (scripts/start.sh), runs the tests against them, then stops both and drops that cluster. A running
# site is stopped first, as both listen on the ports the config files name; its data in run/ stays.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build DrameMex.sln -nologo -v q
scripts/start.sh stop
export DRAME_RUN=${DRAME_RUN:-$(pwd)/run/test}
. scripts/db.sh
scripts/start.sh stop
db_drop
trap 'scripts/start.sh stop; db_drop' EXIT
scripts/start.sh --no-build
dotnet test 001_DrameMex/src/Tests/DrameMex.Tests.csproj --no-build -nologo
