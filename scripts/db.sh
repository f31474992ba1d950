# PostgreSQL on loopback for the tests and the site (sourced by scripts/test.sh and scripts/start.sh).
# Settings: DRAME_PGPORT (55433, the port the config files name), DRAME_RUN (./run, the cluster's folder).
DRAME_PGPORT=${DRAME_PGPORT:-55433}
DRAME_RUN=${DRAME_RUN:-$(pwd)/run}
PGBIN=${PGBIN:-$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)}
PGDATA=$DRAME_RUN/pgdata
PGSOCK=$DRAME_RUN/pgsock

db_psql() { runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 -h "$PGSOCK" -p "$DRAME_PGPORT" -U postgres "$@"; }

db_start() {
  mkdir -p "$DRAME_RUN" "$PGSOCK"
  chown postgres:postgres "$PGSOCK"
  if [ ! -f "$PGDATA/PG_VERSION" ]; then
    mkdir -p "$PGDATA"; chown postgres:postgres "$PGDATA"; chmod 700 "$PGDATA"
    runuser -u postgres -- "$PGBIN/initdb" -D "$PGDATA" -U postgres -A trust -E UTF8 --locale=C.UTF-8 >/dev/null
  fi
  runuser -u postgres -- "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/server.log" -w -t 60 \
    -o "-c listen_addresses=127.0.0.1 -p $DRAME_PGPORT -k $PGSOCK -c fsync=off" start >/dev/null
  db_psql -tc "SELECT 1 FROM pg_roles WHERE rolname='drame'" | grep -q 1 ||
    db_psql -c "CREATE ROLE drame LOGIN PASSWORD 'drame'"
  db_psql -tc "SELECT 1 FROM pg_database WHERE datname='drame'" | grep -q 1 ||
    db_psql -c "CREATE DATABASE drame OWNER drame"
}

db_stop() {
  runuser -u postgres -- "$PGBIN/pg_ctl" -D "$PGDATA" -m fast stop >/dev/null 2>&1 || true
}

# A throwaway cluster: removed with its data.
db_drop() { db_stop; rm -rf "$PGDATA"; }
