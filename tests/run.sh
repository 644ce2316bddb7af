#!/usr/bin/env bash
# Builds DateChange and runs it under Mono in a scratch folder; checks the files it leaves there.
cd "$(dirname "$0")/.." || exit 1
dotnet build src/DateChange.csproj -nologo -v q || exit 1
dir=$(mktemp -d)
trap 'rm -rf "$dir"' EXIT
cp src/bin/Debug/net48/* "$dir"
passed=0 failed=0
check()
{
    if [ "$2" = "$3" ]; then
        passed=$((passed + 1))
    else
        failed=$((failed + 1))
        echo "FAIL: $1: '$2', expected '$3'"
    fi
}
# Starting FixDate.bat ends in Access denied here (no cmd.exe), so the exit status is not checked.
run()
{
    MONO_IOMAP=all LC_ALL=C mono "$dir/DateChange.exe" >/dev/null 2>&1
}
today="date $(date +%m/%d/%Y)"
check "date.bat beside DateChange.exe" "$(tr -d '\r' <"$dir/date.bat")" "@date /t"
run
check "new FixDate.bat" "$(cat "$dir/FixDate.bat")" "$today"
echo "date 01/01/2000 00:00:00" >"$dir/FixDate.bat"
run
check "stale FixDate.bat overwritten" "$(cat "$dir/FixDate.bat")" "$today"
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
