#!/usr/bin/env bash
# Serves the page on a fresh database, as `make run` does, and checks each job over HTTP.
cd "$(dirname "$0")/.."
db=src/MA/App_Data/MA.db
rm -f $db
sqlite3 $db < src/MA/App_Data/schema.sql
sqlite3 $db "INSERT INTO TB_USER VALUES ('USER', 'S01'), ('NOSTORE', NULL);
INSERT INTO TB_SCHEDULE (STORE_NO, START_TIME, END_TIME, SUBJECT) VALUES
 ('S01', '2026-12-15 14:00', '2026-12-15 15:00', 'Stock <count>'),
 ('S01', '2026-12-14 09:00', '2026-12-14 10:00', 'Opening'),
 ('S01', '2026-12-21 09:00', '2026-12-21 10:00', 'Next week'),
 ('S02', '2026-12-14 11:00', '2026-12-14 12:00', 'Other store'),
 ('9999', '2026-12-16 08:00', '2026-12-16 09:00', 'Default store');"
nginx -p "$PWD" -c nginx.conf
(cd src/MA && exec fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000 >/dev/null) &
trap "kill $! \$(cat nginx.pid)" EXIT

url='http://127.0.0.1:8080/Forms/utl_scheduler.aspx?Sel=1&Date=2026-12-14&Id='
for i in $(seq 30); do curl -sf -o /dev/null ${url}USER && break; sleep 1; done
passed=0 failed=0
check() { if grep -q -- "$2" <<<"$3"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }
week='>2026-12-14 09:00-10:00 Opening<br />2026-12-15 14:00-15:00 Stock &lt;count&gt;<br /></span>'

page=$(curl -s ${url}USER)
check "title from Web.config" "MA Store Scheduler" "$page"
check "the store's week, in order" "$week" "$page"
for id in NOBODY NOSTORE; do
  check "$id gets store 9999" '>2026-12-16 08:00-09:00 Default store<br /></span>' "$(curl -s $url$id)"
done

field() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" <<<"$page"; }
post=$(curl -s ${url}USER --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" \
  --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" -d Button1=Close)
check "Close keeps the week" "$week" "$post"
check "Close writes window.close()" "window.close();" "$post"

echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
