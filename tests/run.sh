#!/usr/bin/env bash
# Builds both programs, starts the server, runs the client against it and checks what each prints.
cd "$(dirname "$0")/.."
out=$(mktemp -d)
for p in Server Client; do dotnet build TorvilixRNDWCFAsynchronous$p || exit 1; done
mono TorvilixRNDWCFAsynchronousClient/bin/Debug/net48/TorvilixRNDWCFAsynchronousClient.exe < <(sleep 3) > "$out/down" 2>&1
mono TorvilixRNDWCFAsynchronousServer/bin/Debug/net48/TorvilixRNDWCFAsynchronousServer.exe < <(sleep 60) > "$out/server" 2>&1 &
server=$!
sleep 5
mono TorvilixRNDWCFAsynchronousClient/bin/Debug/net48/TorvilixRNDWCFAsynchronousClient.exe < <(sleep 20) > "$out/client" 2>&1
pkill -P $server sleep; kill $server
passed=0 failed=0
check() {
    if grep -qxF "$2" "$out/$1"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1 did not print '$2'"; cat "$out/$1"; fi
}
check server "http://localhost:8733/MessageService"
check client "Waiting for the result"
check client "Return from Server : Hello"
check down "Connection refused"
echo "$passed passed, $failed failed"
[ $failed = 0 ]
