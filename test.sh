#!/bin/bash
# Builds the site, starts it on a new database, runs the tests over HTTP and stops the site.
cd "$(dirname "$0")"
rm -f src/App_Data/ipo.db
./start.sh || exit 1
dotnet test tests
rc=$?
./start.sh stop
exit $rc
