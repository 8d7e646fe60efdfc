#!/bin/bash
# Runs both programs from a fresh scratch folder and checks with sqlite3 what they stored.
src=$(cd "$(dirname "$0")/../src" && pwd)
cd "$(mktemp -d)"
passed=0 failed=0
check() { if "$@"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $*"; fi; }
run() { dotnet run --project "$src/$1/ConsoleApplication"; }

run MigrationsDemo && run MigrationsDemo
aliases=$(sqlite3 MigrationsDemo.DataLayer.TwitterContext.db ".parameter set @name Dana" ".parameter set @content 'Oh how I love that Giantpuppy'" \
  "select count(distinct a.Id), (select count(*) from Aliases) from Aliases a join Tweets t on t.Alias_Id = a.Id where a.Name = @name and t.Content = @content")
check test "$aliases" = "2|2"

run DataPointsDemo
sqlite3 DataPointsDemo.DataLayer.TwitterContext.db ".parameter set @date '2026-01-01 00:00:00'" ".parameter set @newbie 0" ".parameter set @experienced 1" \
  "insert into Tweeters (CreateDate, Experience) values (@date, @newbie), (@date, @experienced), (@date, @experienced)"
check run DataPointsDemo

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
