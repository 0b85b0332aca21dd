#!/usr/bin/env bash
# End-to-end test: builds, loads the schema, starts both services as the README does and calls them over SOAP.
# Needs MariaDB running (see README). Ends with "N passed, N failed"; exits non-zero on any failure.
set -u
cd "$(dirname "$0")/.."
dotnet build || exit 1
mysql < db/WCFService.sql || exit 1

work=$(mktemp -d)
mkfifo "$work/stdin"
# Each service reads standard input from the fifo: it stays open while this script holds fd 3.
mono Worker/bin/Debug/net48/Worker.exe < "$work/stdin" > "$work/worker.log" 2>&1 & worker=$!
mono Master/bin/Debug/net48/Master.exe < "$work/stdin" > "$work/master.log" 2>&1 & master=$!
exec 3> "$work/stdin"
trap 'kill $worker $master 2> /dev/null; rm -rf "$work"' EXIT
for port in 8001 8000; do
    for i in $(seq 30); do curl -s -o /dev/null "http://localhost:$port/" && break; sleep 1; done
done

passed=0 failed=0
check() { # name actual expected
    if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); printf 'FAIL %s: got [%s], expected [%s]\n' "$1" "$2" "$3"; fi
}
soap() { # port contract operation body
    curl -s --max-time 60 -H 'Content-Type: text/xml; charset=utf-8' -H "SOAPAction: \"http://tempuri.org/$2/$3\"" \
        -d "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><$3 xmlns=\"http://tempuri.org/\">$4</$3></s:Body></s:Envelope>" \
        "http://localhost:$1/${2#I}"
}
query() { mysql -N -B WCFService -e "$1"; }
connections() { query "Select Variable_Value From information_schema.global_status Where Variable_Name = 'Threads_connected'"; }
latest="(Select Max(FileId) From FileMaster)"
tooLong=$(head -c 101 /dev/zero | tr '\0' x)

# Worker: SaveEntries stores the message count times and answers true; a too-long message answers false.
# Each call gives its connection back to the pool, so the two calls hold one between them.
fileId=$(query "Insert Into FileMaster(FileName,Status) Values('worker test',0); Select Last_Insert_Id();")
held=$(connections)
answer=$(soap 8001 IJobPerformer SaveEntries "<fileId>$fileId</fileId><message>hello</message><count>3</count>")
check "SaveEntries answer" "$(grep -o '<SaveEntriesResult>[a-z]*' <<< "$answer")" "<SaveEntriesResult>true"
answer=$(soap 8001 IJobPerformer SaveEntries "<fileId>$fileId</fileId><message>$tooLong</message><count>2</count>")
check "SaveEntries answer, too long" "$(grep -o '<SaveEntriesResult>[a-z]*' <<< "$answer")" "<SaveEntriesResult>false"
check "SaveEntries connections" "$(($(connections) - held))" 1
check "SaveEntries rows" "$(query "Select Message, Count(*) From Messages Where FileId = $latest Group By Message")" "hello	3"

# Master: Init has each line stored its count times and sets Status Success (2); Error (1) when a line fails.
printf 'alpha,2\nbeta,1\ngamma,3\n' > "$work/good.txt"
check "Init answer" "$(soap 8000 IMaster Init "<fileName>$work/good.txt</fileName>" | grep -o '<InitResponse')" "<InitResponse"
check "Init status" "$(query "Select Status From FileMaster Where FileId = $latest")" 2
check "Init rows" "$(query "Select Message, Count(*) From Messages Where FileId = $latest Group By Message Order By Message")" \
    "$(printf 'alpha\t2\nbeta\t1\ngamma\t3')"
printf 'fine,1\n%s,1\n' "$tooLong" > "$work/bad.txt"
soap 8000 IMaster Init "<fileName>$work/bad.txt</fileName>" > /dev/null
check "Init status, too long" "$(query "Select Status From FileMaster Where FileId = $latest")" 1

# Master with the Worker stopped: the failed call sets Status Error (1), and the Master opens no new connection.
kill $worker; wait $worker; sleep 1
held=$(connections)
printf 'alone,1\n' > "$work/alone.txt"
soap 8000 IMaster Init "<fileName>$work/alone.txt</fileName>" > /dev/null
check "Init status, Worker stopped" "$(query "Select Status From FileMaster Where FileId = $latest")" 1
check "Init connections" "$(($(connections) - held))" 0

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
