#!/usr/bin/env bash
# Start script: brings up what the program and its tests need on this machine, moto_server
# (the SQS server) on 127.0.0.1:5000 where none answers there and Xvfb where DISPLAY is unset,
# sets SQS_SERVICE_URL, runs the command it is given, then stops by PID what it started.
# Usage: bash stubs/run.sh <command> [args...]
set -u
started=()
trap 'for pid in "${started[@]}"; do kill "$pid" 2>/dev/null; wait "$pid" 2>/dev/null; done' EXIT

answers() { (exec 3<>/dev/tcp/127.0.0.1/5000) 2>/dev/null; }

if ! answers
then
    moto_server -H 127.0.0.1 -p 5000 >/dev/null 2>&1 &
    started+=($!)
    for _ in $(seq 60); do answers && break; sleep 0.5; done
    answers || { echo "moto_server did not start" >&2; exit 1; }
fi
export SQS_SERVICE_URL=http://127.0.0.1:5000

if [ -z "${DISPLAY:-}" ]
then
    # Xvfb picks a free display and writes its number once it takes connections.
    ready=$(mktemp)
    Xvfb -displayfd 3 -screen 0 1024x768x24 3>"$ready" >/dev/null 2>&1 &
    started+=($!)
    for _ in $(seq 60); do [ -s "$ready" ] && break; sleep 0.5; done
    display=$(cat "$ready")
    rm -f "$ready"
    [ -n "$display" ] || { echo "Xvfb did not start" >&2; exit 1; }
    export DISPLAY=:$display
fi

"$@"
